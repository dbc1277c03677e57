/*
 * Handles the game root's life cycle: GameRoot_Start records analytics, resets the level and
 * score, initialises the board and pushes the starting score and progress display, and board win
 * and lose events are republished as GameEndEvent. The remaining handlers route replay, next-level
 * and continue requests to the level manager or the save-continue command, trade hint points for
 * special balls, and ask the board to move back for a retry.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.IOC;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;

namespace MatchThree
{
    public class BallShoot_GameRootController : BallShoot_GameRootControllerBase
    {
        [Inject]
        public BallShootGameService GameService { get; set; }
        public override void InitializeBallShoot_GameRoot(BallShoot_GameRootViewModel viewModel)
        {
            base.InitializeBallShoot_GameRoot(viewModel);
        }

        public override void GameRoot_Start(GameRootBaseViewModel viewModel, GameSaveBase gameSave)
        {
            base.GameRoot_Start(viewModel, gameSave);
            Analytics.CustomEvent("game_play");
            // The level is reported 1-based, so LevelId 0 is sent as level 1.
            Analytics.CustomEvent("game_play_level", new Dictionary<string, object>{{"level", gameSave.BaseStats.LevelId + 1}});
            // LevelDescriptor is set before the board init and the progress update, which reads
            // its TargetScore.
            viewModel.LevelDescriptor = gameSave.Level;
            viewModel.LevelId = gameSave.BaseStats.LevelId;
            viewModel.Score = 0;
            (viewModel as BallShoot_GameRootViewModel).OfferAds = true;
            viewModel.Board.ExecuteGB_Init(gameSave);
            
            Publish(new TweenValueTextUpdate() {Action = TextChangeAction.Set, Key = "TotalScore", Value = viewModel.TotalScore});
            Publish(new TweenImageFillUpdate() {Action = TweenImageFillAction.Set, Key = "Progress", Value = 0, Target = viewModel.LevelDescriptor.TargetScore});
            
            PopupManager.Instance.ClosePopup();

            
        }
        
        

        public override void OnGB_WinEvent(GB_WinCommand data)
        {
            base.OnGB_WinEvent(data);
            Publish(new GameEndEvent() {Win = true});

            
        }

        public override void OnGB_LoseEvent(GB_LoseCommand data)
        {
            base.OnGB_LoseEvent(data);
            Publish(new GameEndEvent() {Win = false});
        }

        public override void GameRoot_Replay(GameRootBaseViewModel viewModel)
        {
            base.GameRoot_Replay(viewModel);
            GameService.LevelManagerService.PlayLevel(LevelDirection.Replay);
        }

        public override void GameRoot_PlayNext(GameRootBaseViewModel viewModel)
        {
            // The base handler is not called; the static PrepareLevel flag is set before the save
            // continues with false.
            BallShootGameService.PrepareLevel = true;
            viewModel.ExecuteGameRoot_ContinueSave(false);
        }

        public override void BS_TimerBallCheck(BallShoot_GameRootViewModel viewModel)
        {
            base.BS_TimerBallCheck(viewModel);
            var Board = viewModel.Board as BallShoot_GameBoardViewModel;
            // Five hint points buy one Bomb or Timer ball chosen at random, only while the first
            // spawner has balls. Example: HintCount 7 becomes 2; at 4 nothing happens.
            if (viewModel.HintCount >= 5 && Board.Spawners[0].CurrentBalls.Count > 0)
            {
                viewModel.HintCount -= 5;
                List<BallSpecial> ballSpecials = new List<BallSpecial>() {BallSpecial.Bomb, BallSpecial.Timer};
                (viewModel.Board as BallShoot_GameBoardViewModel).ExecuteBS_CreateSpecialBall(ballSpecials.TakeRandom());
            }
        }

        public override void BS_CustomContinue(BallShoot_GameRootViewModel viewModel, bool arg)
        {
            base.BS_CustomContinue(viewModel, arg);
            // Hints are reset before the save continues with arg.
            GameService.ResetHint();
            viewModel.ExecuteGameRoot_ContinueSave(arg);
            
        }

        public override void BS_GiveAnRetry(BallShoot_GameRootViewModel viewModel)
        {
            base.BS_GiveAnRetry(viewModel);
            (viewModel.Board as BallShoot_GameBoardViewModel).ExecuteBS_BoardMovingBack();
        }

        public override void BS_OfferAdsRespond(BallShoot_GameRootViewModel viewModel, bool arg)
        {
            base.BS_OfferAdsRespond(viewModel, arg);
            Debug.Log("Respond " + arg);
        }
    }
}
