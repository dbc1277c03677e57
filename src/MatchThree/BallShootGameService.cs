/*
 * Central service for the ball-shooting game, reachable through the static Instance set in Awake.
 * It holds the speed and timing values other code reads and installs BallShootEndlessLevelSystem
 * during Setup. Starting a level pulls the remote settings once, resets slowing, sets the level
 * speed and starts the game root shortly after. The continue, save and game-end paths read and
 * write save slot 0 through ArcadeSave, which GameSave exposes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using MatchThree;


using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    public class BallShootGameService : BaseGameService
    {
        public BallShootGameSave ArcadeSave = new BallShootGameSave("BallShootGameArcade");
        [Inject("BallShoot_GameRoot")]
        public BallShoot_GameRootViewModel GameRoot;
        
        public static bool PrepareLevel = false;

        public float SlowSpeedScale = 0.35f;
        public float BaseSpeedScale = 1f;
        public float LevelSpeedScale = 1f;
        public float MergeBackSpeed = 0.065f;
        public float TargetScoreIncrement = 0.1f;

        public float LevelSpeedIncrement = 0.05f;

        public float FiringSpeed = 1;
        public float SlowTime = 3f;
        public int BoostUpDuration = 1;
        public float BallSpinInterval = 0.5f;
        public float RainbowSpinInterval = 0.5f;
        public List<int> ColorChanger = new List<int>()
        {
            0, 1, 2, 3, 4, 5
        };

        public bool SlowSpeed = false;
        public bool Instruction = false;
        public BallShoot_GameBoardViewModel GameBoard { get { return GameRoot.Board as BallShoot_GameBoardViewModel; } }
        public GameSaveBase GameSave { get { return ArcadeSave; } }
        
        /// <summary>
        /// SpeedScale multiplies the factors: with BaseSpeedScale 1, LevelSpeedScale 1.2 and
        /// slowing on, the result is 1 × 1.2 × 0.35 = 0.42.
        /// </summary>
        public float SpeedScale
        {
            get
            {
                if (SlowSpeed)
                {
                    return BaseSpeedScale * LevelSpeedScale * SlowSpeedScale;
                }
                return BaseSpeedScale * LevelSpeedScale;
            }
        }
        private void Awake()
        {
            // Code that reads Instance before any Awake has run sees null.
            Instance = this;
        }

        protected override IEnumerator Start()
        {

            // Handed to the base class before base.Start is called.
            BaseGameRoot = GameRoot;
            return base.Start();
        }

        public void SendToast(string message)
        {
            Publish(new ToastBroadcastEvent() { Message = message });
        }


        public override void Setup()
        {
            base.Setup();
            
            Instruction = true;
            // Installs the ball-shooting endless level system and initializes it once the base
            // setup has run.
            LevelManagerService.EndlessLevelSystem = new BallShootEndlessLevelSystem(LevelManagerService.EndlessCategoryGroups);
            LevelManagerService.EndlessLevelSystem.Init();
        }
        
        public void UpdateByRemote()
        {
            // Only these five values come from the remote handler; SlowSpeedScale, MergeBackSpeed
            // and the spin intervals keep their own values.
            BaseSpeedScale = RemoteSettingsHandler.remoteSettingsHandler.base_speed;
            SlowTime = RemoteSettingsHandler.remoteSettingsHandler.slow_time;

            FiringSpeed = RemoteSettingsHandler.remoteSettingsHandler.firing_speed;

            LevelSpeedIncrement = RemoteSettingsHandler.remoteSettingsHandler.speed_increment;
            TargetScoreIncrement = RemoteSettingsHandler.remoteSettingsHandler.target_score_increment;
        }
        
        public override void OnCustomEscapeEvent(CustomEscapeEvent data)
        {
            base.OnCustomEscapeEvent(data);
            // Escape on the extra-life offer counts as declining it, and escape on the game over
            // or win popup returns to the main menu.
            if (PopupManager.Instance.CurrentPopup == PopupEnum.OfferExtraLife)
            {
                GameRoot.ExecuteBS_OfferAdsRespond(false);
            }

            if (PopupManager.Instance.CurrentPopup == PopupEnum.GameOver || PopupManager.Instance.CurrentPopup == PopupEnum.Win)
            {
                Publish(new RequestMainMenuScreenCommand() { ScreenType = typeof(MenuScreenViewModel) });
            }
        }

        /// <summary>
        /// Set once the remote values are applied, so only the first level start reads them and
        /// later starts keep those values.
        /// </summary>
        private bool _updatedByRemote = false;
        protected override void StartLevelCommandHandler(StartLevelCommand data)
        {
            base.StartLevelCommandHandler(data);
            if (!_updatedByRemote)
            {
                UpdateByRemote();
                _updatedByRemote = true;
            }
            Debug.Log("Update by remote");
            // Without saved data, a fresh save is built for the chosen level with zero score and
            // moves, 500 coins, and the category and level ids from the input.
            var gameSave = data.SaveData ?? new BallShootGameSave()
            {
                Level = data.Input.Descriptor,
                GameSaveStats = new BallShootGameSaveStats()
                {
                    Score = 0,
                    MoveCount = 0,
                    nCoin = 500,
                    CategoryId = data.Input.CategoryId,
                    LevelId = data.Input.LevelId
                }
            };

            SlowSpeed = false;
            // The input descriptor must be a BallShootLevel; its BallSpeed becomes the level
            // factor in SpeedScale.
            LevelSpeedScale = (data.Input.Descriptor as BallShootLevel).BallSpeed;

            ColorChanger.Shuffle();

            // The game root start is deferred by about 100 ms through a UniRx timer, so this
            // handler returns before the game starts, and the save chosen above is captured for
            // that later call.
            Observable.Timer(TimeSpan.FromMilliseconds(100)).Subscribe(_ =>
            {
                GameRoot.ExecuteGameRoot_Start(gameSave);
            });


        }

        protected override void GameEndEventHandler(GameEndEvent data)
        {
            base.GameEndEventHandler(data);
            // A loss deletes save slot 0, so a later continue finds no save and starts fresh.
            if (!data.Win)
            {
                GameSave.Delete(0);
            }
        }


        protected override void OnPlayEndlessCommand(GameRoot_PlayEndlessCommand data)
        {
            base.OnPlayEndlessCommand(data);
        }

        public void ResetHint()
        {
            // Loads slot 0 first so that the save keeps its other stats, and writes it back even
            // when no save existed.
            GameSave.Load(0);
            if (GameSave.Exist)
            {
                GameSave.BaseStats.nHint = 0;
            }
            GameSave.Save(0, false);
        }

        protected override void OnContinueSaveCommand(GameRoot_ContinueSaveCommand data)
        {
            base.OnContinueSaveCommand(data);
            var isContinue = data.Argument;

            var groupId = 0;
            

            LevelManagerService.CurrentLevelSystem = LevelManagerService.EndlessLevelSystem;
            GameRoot.PlayMode = GamePlayMode.Endless;

            GameSave.Load(groupId);
            // A save is resumed only when the argument is false and slot 0 exists. A true argument
            // or a missing save resets score, hints and difficulty and plays level 0.
            if (!isContinue && GameSave.Exist)
            {
                var ballShootGameSave = GameSave as BallShootGameSave;
                GameRoot.TotalScore = ballShootGameSave.GameSaveStats.StartScore;

                GameRoot.Difficulty = ballShootGameSave.GameSaveStats.Difficulty;
                GameRoot.HintCount = ballShootGameSave.GameSaveStats.nHint;
                (LevelManagerService.EndlessLevelSystem as BallShootEndlessLevelSystem).Dificulty = GameRoot.Difficulty;


                // Setting Dificulty above has already started an endless game from the start save
                // for that difficulty. The saved level id is then made current in group 0 and
                // replayed.
                LevelManagerService.CurrentLevelSystem
                    .SetCurrentLevel(
                        groupId, 
                        0,
                        ballShootGameSave.GameSaveStats.LevelId);
                LevelManagerService.PlayLevel(LevelDirection.Replay);

            }
            else
            {
                GameRoot.TotalScore = 0;
                GameRoot.HintCount = 0;
                GameRoot.Difficulty = 0;
                (LevelManagerService.EndlessLevelSystem as BallShootEndlessLevelSystem).Dificulty = GameRoot.Difficulty;


                LevelManagerService.CurrentLevelSystem
                    .SetCurrentLevel(
                        groupId,
                        0,
                        0);
                LevelManagerService.PlayLevel(LevelDirection.Replay);
            }


        }

        /// <summary>
        /// Rebuilds the stats, keeping only StartScore. The level and its difficulty are stored as
        /// they are, so continuing the save resumes the same level.
        /// </summary>
        public void SaveGame(bool includeLevel = false)
        {

            var ballShootGameSave = GameSave as BallShootGameSave;
            var startScore = ballShootGameSave != null && ballShootGameSave.GameSaveStats != null
                ? ballShootGameSave.GameSaveStats.StartScore
                : 0;
            // startScore falls back to 0 when no stats exist, and fields not set below, such as
            // Score, return to their defaults.
            ballShootGameSave.GameSaveStats = new BallShootGameSaveStats();
            ballShootGameSave.GameSaveStats.StartScore = startScore;
            ballShootGameSave.GameSaveStats.Difficulty = GameRoot.Difficulty;

            ballShootGameSave.GameSaveStats.LevelId = GameRoot.LevelId;

            ballShootGameSave.GameSaveStats.nHint = GameRoot.HintCount;

            GameSave.Level = GameRoot.LevelDescriptor;



            GameSave.Save(GameSave.BaseStats.GroupId, includeLevel);
            PlayerPrefsX.SetBool("LastGameIsFinish", false);


        }

        public void SaveForGameEnd(int bonus, int coin)
        {
            var ballShootGameSave = GameSave as BallShootGameSave;
            ballShootGameSave.GameSaveStats = new BallShootGameSaveStats();
            // Prepares the next run: the bonus is banked into StartScore, and the difficulty and
            // level id each move up by one. With TotalScore 300 and a bonus of 50, StartScore
            // becomes 350, while the best-score check below compares only 300.
            ballShootGameSave.GameSaveStats.StartScore = GameRoot.TotalScore + bonus;
            ballShootGameSave.GameSaveStats.nHint = GameRoot.HintCount;
            ballShootGameSave.GameSaveStats.Difficulty = GameRoot.Difficulty + 1;

            ballShootGameSave.BaseStats.LevelId = GameRoot.LevelId + 1;

            ballShootGameSave.Save(GameSave.BaseStats.GroupId, false);
            GameSave.Load(0);
            if (BaseGameRoot.TotalScore > PlayerPrefs.GetInt("Best"))
            {
                PlayerPrefs.SetInt("Best", BaseGameRoot.TotalScore);
            }
            print("SaveForGameEnd");
        }
        public void CheckGameWin()
        {
            // Wins when the score reaches the target or every active spawner is finished. All on
            // an empty sequence is true, so a board with no active spawners also wins.
            if (GameRoot.Score >= GameRoot.LevelDescriptor.TargetScore || GameBoard.Spawners.Where(x=>x.Active).All(x => x.IsFinish()))
            {

                GameBoard.ExecuteGB_Win();
            }
        }

        public void DoSpecial(BallSpecial special)
        {
            // Only the timer special has an effect here, slowing the board for SlowTime.
            if (special == BallSpecial.Timer)
            {
                GameBoard.ExecuteBS_StartSlowing(SlowTime);
            }
        }

        public static BallShootGameService Instance = null;
    }
}
