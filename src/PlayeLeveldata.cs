/*
 * Defines the row types stored through SQLite: a per-level result with stars and moves, and a
 * classic free-cell result with moves, time and score.
 */
using SQLite4Unity3d;
using UnityEngine;

public class PlayerLevelData
{
    /// <summary>
    /// The database assigns Id on insert, which is why PlayerDataManager matches levels by their
    /// three ids instead.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public int LevelId { get; set; }
    public int CategoryId { get; set; }
    public int GroupId { get; set; }
    public int nStar { get; set; }
    public int nMoves { get; set; }
}

public class PlayerFreeCellClassicData
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }

    public int nMoves { get; set; }
    public int Time { get; set; }
    public int Scores { get; set; }
}
