/*
 * Keeps the player's progress: per-level results in an in-memory list that is loaded from and
 * written back to a SQLite database, plus classic-mode totals kept in PlayerPrefs. AddData merges
 * a finished level into the list and reports through SaveLevelDataResult whether it set a record
 * or was the first save. LoadData must run before AddData or GetLevelData, because the list is
 * only created there, and SaveData replaces the whole table with the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite4Unity3d;
using UnityEngine;

namespace MatchThree
{
    [Serializable]
    public class SaveLevelDataResult
    {
        public bool IsNewRecord;
        public bool FirstTimeSaved;
        public int Record;
        public int Award;
    }

    [Serializable]
    public class ClassicStats
    {
        public int GameWin;
        public int GameLose;
        public int BestTime;
        public int BestScores;


        public int TotalGame
        {
            get { return GameWin + GameLose; }
        }

        public int WinRate
        {
            // Percentage rounded down, e.g. 2 wins and 1 loss give FloorToInt(200 / 3) = 66; zero
            // games give 0 instead of dividing by zero.
            get { return TotalGame == 0 ? 0 : Mathf.FloorToInt(GameWin * 100f / TotalGame); }
        }

        /// <summary>
        /// Loads from PlayerPrefs, where a key never saved reads as 0, so a fresh install starts
        /// every counter at zero.
        /// </summary>
        public ClassicStats()
        {
            GameWin = PlayerPrefs.GetInt("GameWin");
            GameLose = PlayerPrefs.GetInt("GameLose");
            BestTime = PlayerPrefs.GetInt("BestTime");
            BestScores = PlayerPrefs.GetInt("BestScores");
        }

        /// <summary>
        /// Writes back under the same four keys the constructor reads.
        /// </summary>
        public void Save()
        {
            PlayerPrefs.SetInt("GameWin", GameWin);
            PlayerPrefs.SetInt("GameLose", GameLose);
            PlayerPrefs.SetInt("BestTime",BestTime);
            PlayerPrefs.SetInt("BestScores",BestScores);
        }
    }

    public class PlayerDataManager
    {
        public List<PlayerLevelData> LevelData;
        public bool IsChanged;

        public PlayerDataManager()
        {
        }

        public SaveLevelDataResult AddData(PlayerLevelData newData)
        {
            var r = new SaveLevelDataResult();
            // A level is identified by group, category and level ids together; the database Id
            // plays no part in matching.
            var data = LevelData.Find(
                x => x.GroupId == newData.GroupId && x.CategoryId == newData.CategoryId && x.LevelId == newData.LevelId);
            // An existing entry is replaced only by more stars, or the same stars in fewer moves:
            // 2 stars in 20 moves beats 2 stars in 25, but 1 star in 10 does not, and then Record
            // reports the stored moves.
            if (data != null)
            {
                // Day la level da duoc luu truoc day, kiem tra neu diem moi hon thi luu
                if (data.nStar < newData.nStar || (data.nStar == newData.nStar && data.nMoves > newData.nMoves))
                {
                    data.nStar = newData.nStar;
                    data.nMoves = newData.nMoves;
                    r.IsNewRecord = true;
                    r.Record = newData.nMoves;
                }
                else
                {
                    r.Record = data.nMoves;
                }
            }
            else
            {
                // Day la lan dau choi level nay
                LevelData.Add(newData);

                // A first save always counts as a new record.
                r.IsNewRecord = true;
                r.Record = newData.nMoves;
                r.FirstTimeSaved = true;
            }

            return r;
        }

        public PlayerLevelData GetLevelData(int groupId, int categoryId, int levelId)
        {
            return LevelData.Find(x => x.GroupId == groupId && x.CategoryId == categoryId && x.LevelId == levelId);
        }

        public void LoadData()
        {
            using (var conn = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                // Replaces LevelData with every PlayerLevelData row in MyDB.db.
                LevelData = conn.Table<PlayerLevelData>().ToList();
                conn.Close();
            }
        }

        public void SaveData()
        {
            using (var conn = SQLiteManagerService.Instance.Connection("MyDB.db"))
            {
                // Clears the table before inserting, so the stored rows end up matching the
                // in-memory list, including records updated in place.
                conn.DeleteAll<PlayerLevelData>();
                conn.InsertAll(LevelData);
                conn.Close();
            }
        }
    }
}
