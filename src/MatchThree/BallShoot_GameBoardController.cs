/*
 * Sets up and tears down the ball-shooting board: GB_Init switches off every spawner, its balls
 * and the gunner, then, given a save, brings in a new gunner and background for the first
 * spawner's path and keeps the board Busy until the spawners report ready. The board's IsPlaying
 * is copied onto every spawner by a subscription made at initialisation, so BS_Stop, GB_Lose and
 * BS_BoardMovingBack switch the spawners through that one flag. Win and stop halt the spawners,
 * and win and lose turn the gunner off. Special balls go either onto a random normal ball of the
 * active spawner or onto the gunner's current ball.
 */
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using MatchThree;
using UnityEngine;
using uFrame.IOC;
using UniRx;

namespace MatchThree
{
    public class BallShoot_GameBoardController : BallShoot_GameBoardControllerBase
    {
        [Inject] public BallShoot_BallController BallShoot_BallController;
        [Inject] public BallShootGameService BallShootGameService;

        public override void InitializeBallShoot_GameBoard(BallShoot_GameBoardViewModel viewModel)
        {
            base.InitializeBallShoot_GameBoard(viewModel);
            // Every change of the board's IsPlaying is copied to each spawner.
            viewModel.IsPlayingProperty.Subscribe(value =>
            {
                foreach (var child in viewModel.Spawners)
                {
                    child.IsPlaying = value;
                }
            });
        }

        public override void GB_Init(GameBoardBaseViewModel viewModel, GameSaveBase arg)
        {
            base.GB_Init(viewModel, arg);
            var gameBoard = viewModel as BallShoot_GameBoardViewModel;
            // GB_Win sets ActionBlock, so each new init lifts it here.
            gameBoard.ActionBlock = false;
            if (gameBoard.Gunner != null)
            {
                gameBoard.Gunner.ExecuteBS_TurnOff();
            }
            // Every spawner and its balls are switched off and hidden before the save is read, so
            // a null save leaves the board empty.
            foreach (var spawner in gameBoard.Spawners)
            {
                spawner.Active = false;
                foreach (var ball in spawner.Balls)
                {
                    ball.Active = false;
                    ball.Display = false;
                }
            }
            if (arg != null)
            {
                // Only the first spawner's path supplies the gun position and background sprites.
                BallShootLevel refLevel = arg.Level as BallShootLevel;
                if (gameBoard.Gunner != null)
                {
                    var lastGunner = gameBoard.Gunner;
                    lastGunner.Active = false;
                    // On the play screen the old gunner slides up by two orthographic sizes, the
                    // camera's full height, over one second and is hidden when the tween
                    // completes; elsewhere it is hidden at once.
                    if (MainMenuService.Instance.MainMenuRoot.CurrentScreenType == typeof(PlayScreenViewModel))
                    {
                        gameBoard.Gunner.View.transform.DOMoveY(gameBoard.Gunner.View.transform.position.y + Camera.main.orthographicSize*2, 1).OnComplete(
                            () =>
                            {
                                lastGunner.Display = false;
                            });
                    }
                    else
                    {
                        lastGunner.Display = false;
                        
                    }
                }
                gameBoard.Gunner = gameBoard.GetAGunner();
                // On the menu screen the new gunner is placed straight on the gun position;
                // elsewhere it starts one screen height below it and tweens up by the same amount
                // over one second.
                if (MainMenuService.Instance.MainMenuRoot.CurrentScreenType == typeof(MenuScreenViewModel))
                {
                    gameBoard.Gunner.View.transform.position = refLevel.Spawners[0].Path.GunPos.transform.position;
                }
                else
                {
                    gameBoard.Gunner.View.transform.position =
                        new Vector3(refLevel.Spawners[0].Path.GunPos.transform.position.x,
                        refLevel.Spawners[0].Path.GunPos.transform.position.y - Camera.main.orthographicSize*2, 0);
                    gameBoard.Gunner.View.transform.DOMoveY(gameBoard.Gunner.View.transform.position.y + Camera.main.orthographicSize*2,1);
                }
                if (MainMenuService.Instance.MainMenuRoot.CurrentScreenType == typeof(PlayScreenViewModel))
                {
                    
                    // On the play screen the old background moves out and a fresh one is fetched;
                    // elsewhere the current one is reused, or created once, and BS_BgMoveIn gets
                    // true instead of false.
                    if (gameBoard.CurrentBackground != null)
                    {
                        gameBoard.CurrentBackground.ExecuteBS_BgMoveOut();
                    }
                    gameBoard.CurrentBackground = gameBoard.GetABackground();
                    gameBoard.CurrentBackground.Sprites = refLevel.Spawners[0].Path.BgSprites.Select(x=>x.ToSprite()).ToList();
                    gameBoard.CurrentBackground.ExecuteBS_BgMoveIn(false);
                }
                else
                {
                    if (gameBoard.CurrentBackground == null)
                    {
                        gameBoard.CurrentBackground = gameBoard.GetABackground();
                    }
                    gameBoard.CurrentBackground.Sprites = refLevel.Spawners[0].Path.BgSprites.Select(x=>x.ToSprite()).ToList();
                    gameBoard.CurrentBackground.ExecuteBS_BgMoveIn(true);
                }
                foreach (var ball in gameBoard.Gunner.Balls)
                {
                    ball.Active = false;
                    ball.Display = false;
                }
                // The gunner is emptied before loading: NextBall gets colour 0, 1 or 2 (the
                // integer Random.Range excludes its upper bound), and BG_GunnerLoadBall turns that
                // colour into CurrentBall and draws a new NextBall.
                gameBoard.Gunner.FiringBall = null;
                gameBoard.Gunner.CurrentBall.Active = false;
                gameBoard.Gunner.CurrentBall.Display = false;
                gameBoard.Gunner.NextBall.Display = true;
                gameBoard.Gunner.NextBall.Color = Random.Range(0, 3);
                gameBoard.Gunner.ExecuteBG_GunnerLoadBall();
                // Polls every 100 ms until any spawner is inside the board, then plays the start
                // sound once; the subscription is tied to the scene disposables.
                Observable.Interval(System.TimeSpan.FromMilliseconds(100)) 
                    .Where(_ => gameBoard.Spawners.Any(x=>x.InsideBoard()))
                    .Take(1)
                    .Subscribe(_2 =>
                    {
                        MyAudioControllerService.Instance.Play(SoundEnum.BoardStart);
                    }).AddTo(MainMenuService.SceneDisposables);
                // The board stays Busy and the gunner idle until IOWaitToSpawnerReady emits; then
                // the gunner starts and Busy is cleared.
                gameBoard.Busy = true;
                gameBoard.Gunner.IsPlaying = false;
                gameBoard.IOWaitToSpawnerReady().Subscribe((_) =>
                {
                    gameBoard.Gunner.ExecuteBS_GunnerStart();
                    gameBoard.Busy = false;
                }).AddTo(MainMenuService.SceneDisposables);
                // The instruction shows only for level id 0 while the service flag is set, and
                // every init with a save clears the flag, so it is offered at most once.
                gameBoard.Gunner.Instruction = arg.BaseStats.LevelId == 0 && BallShootGameService.Instance.Instruction;
                BallShootGameService.Instance.Instruction = false;
            }
        }
        public override void BS_Stop(BallShoot_GameBoardViewModel viewModel)
        {
            base.BS_Stop(viewModel);
            // Clearing IsPlaying also clears each spawner's IsPlaying through the subscription,
            // before each spawner is explicitly stopped.
            viewModel.IsPlaying = false;
            foreach (var child in viewModel.Spawners)
            {
                child.ExecuteBS_SpawnerStop();
            }
        }
        public override void GB_Lose(GameBoardBaseViewModel viewModel)
        {
            base.GB_Lose(viewModel);
            // Gameplay subscriptions are cleared before the board state changes.
            BaseGameService.GamePlayDisposables.Clear();
            // The round is over: a ball reaching the end no longer loses again (the extra life's
            // move-back and the next start set it playing again).
            viewModel.IsPlaying = false;
            var gameBoard = viewModel as BallShoot_GameBoardViewModel;
            gameBoard.Gunner.ExecuteBS_TurnOff();
            foreach (var spawner in gameBoard.Spawners)
            {
                foreach (var ball in spawner.Balls)
                {
                    // Each ball is re-placed from its current Interval through SetPos.
                    ball.Interval = ball.Interval;
                    ball.SetPos();
                }
            }
        }
        public override void GB_Win(GameBoardBaseViewModel viewModel)
        {
            base.GB_Win(viewModel);
            (viewModel as BallShoot_GameBoardViewModel).ActionBlock = true;
            foreach (var spawner in (viewModel as BallShoot_GameBoardViewModel).Spawners)
            {
                spawner.ExecuteBS_SpawnerStop();
            }
            (viewModel as BallShoot_GameBoardViewModel).Gunner.ExecuteBS_TurnOff();
        }

        public override void BS_CreateSpecialBall(BallShoot_GameBoardViewModel viewModel, BallSpecial arg)
        {
            base.BS_CreateSpecialBall(viewModel, arg);
            // Bomb and Timer go onto a random Normal ball of the first active spawner whose view
            // is not colliding with the wall; if none qualifies nothing happens. An active spawner
            // has to exist, as Find gives null otherwise.
            if (arg == BallSpecial.Bomb || arg == BallSpecial.Timer)
            {
                var spawner = viewModel.Spawners.ToList().Find(x => x.Active);
                var balls = spawner.CurrentBalls.Where(x => x.Special == BallSpecial.Normal && !(x.View as BallShoot_BallView).CollideTheWall()).ToList();
                if (balls.Count > 0)
                {
                    var ball = balls.TakeRandom();
                    ball.ExecuteBS_BecomeSpecial(arg);
                }
            }
            else if (arg == BallSpecial.Rainbow)
            {
                // Rainbow instead turns the gunner's current ball special; any other special does
                // nothing here.
                MyAudioControllerService.Instance.Play(SoundEnum.Rainbow);
                viewModel.Gunner.CurrentBall.ExecuteBS_BecomeSpecial(arg);
            }
        }

        public override void BS_StartSlowing(BallShoot_GameBoardViewModel viewModel, float arg)
        {
            base.BS_StartSlowing(viewModel, arg);
            // Slow time adds up: slowing by 3 with 2 remaining leaves 5.
            viewModel.SlowTime += arg;
        }

        public override void BS_BoardMovingBack(BallShoot_GameBoardViewModel viewModel)
        {
            base.BS_BoardMovingBack(viewModel);
            // IsPlaying turns back on only after the move-back sequence emits, which through the
            // subscription also re-enables the spawners.
            viewModel.IOMovingBack().Subscribe(_ =>
            {
                viewModel.IsPlaying = true;
            });
        }
    }
}
