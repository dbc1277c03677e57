using System;
using System.Collections;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace MatchThree
{
    /// <summary>
    /// Runs each spawner's chain through the coroutines of BallShoot_SpawnerViewModel. A prepared
    /// map waits for the board's background slide, spawns its first balls (IEStartSpawn) and then
    /// moves (IEMoving). A fired ball that hits the chain stops the moving, is inserted and matched
    /// (IECollide), runs the hint check (AfterHit) and the moving starts again. One coroutine kind
    /// runs at a time in each of the view model's disposable slots. The gameplay ones are also
    /// added to BaseGameService.GamePlayDisposables, so a lost or ended game stops them.
    /// </summary>
    public class BallShoot_SpawnerController : BallShoot_SpawnerControllerBase
    {
        [Inject]
        public BallShootGameService BallShootGameService;

        public override void InitializeBallShoot_Spawner(BallShoot_SpawnerViewModel viewModel)
        {
            base.InitializeBallShoot_Spawner(viewModel);
            // The ball controller publishes BS_CollideCommand after its own handling: Sender is the
            // fired ball and Argument the chain ball it hit. Only the spawner holding that ball
            // reacts.
            this.OnEvent<BS_CollideCommand>()
                .Where(data => viewModel.Active && data.Argument != null && viewModel.CurrentBalls.Contains(data.Argument))
                .Subscribe(data => OnChainHit(viewModel, data.Argument, data.Sender as BallShoot_BallViewModel))
                .AddTo(viewModel.Disposables);
            // A spawner the board puts back in its pool runs nothing until it is prepared again.
            viewModel.ActiveProperty
                .Where(active => !active)
                .Subscribe(_ => StopAll(viewModel))
                .AddTo(viewModel.Disposables);
        }

        /// <summary>
        /// Resets the spawner for a new map and starts it once the map is in place. Prepare stays
        /// true until then, which holds the board's wait for ready spawners.
        /// </summary>
        public override void BS_SpawnPrepareMap(BallShoot_SpawnerViewModel viewModel, BallShoot_Spawnner arg)
        {
            base.BS_SpawnPrepareMap(viewModel, arg);
            StopAll(viewModel);
            viewModel.Descirptor = arg;
            foreach (var ball in viewModel.Balls)
            {
                ball.Active = false;
                ball.Display = false;
            }
            viewModel.CurrentBalls.Clear();
            viewModel.SpawnCount = 0;
            viewModel.IsMoving = false;
            viewModel.Busy = false;
            // A spawner taken from the pool only follows later changes of the board's IsPlaying,
            // so it takes the current value here.
            var board = GameBoard;
            viewModel.IsPlaying = board == null || board.IsPlaying;
            viewModel.Prepare = true;
            viewModel.MovingDisposable = Observable.FromCoroutine(IEWaitMapReady)
                .Subscribe(_ =>
                {
                    viewModel.Prepare = false;
                    viewModel.ExecuteBS_StartSpawn();
                })
                .AddTo(BaseGameService.GamePlayDisposables);
        }

        public override void BS_StartSpawn(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_StartSpawn(viewModel);
            Stop(ref viewModel.MovingDisposable);
            viewModel.MovingDisposable = Observable.FromCoroutine(viewModel.IEStartSpawn)
                .Subscribe(_ => Resume(viewModel))
                .AddTo(BaseGameService.GamePlayDisposables);
        }

        public override void BS_SpawnerMove(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_SpawnerMove(viewModel);
            Stop(ref viewModel.MovingDisposable);
            viewModel.MovingDisposable = Observable.FromCoroutine(viewModel.IEMoving)
                .Subscribe()
                .AddTo(BaseGameService.GamePlayDisposables);
        }

        /// <summary>
        /// Stops the chain where it is. IsMoving false keeps the gunner from firing.
        /// </summary>
        public override void BS_SpawnerStop(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_SpawnerStop(viewModel);
            Stop(ref viewModel.MovingDisposable);
            Stop(ref viewModel.InsertDisposable);
            viewModel.IsMoving = false;
        }

        public override void BS_SpawnerFinalize(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_SpawnerFinalize(viewModel);
            StopAll(viewModel);
            viewModel.FinalizingDisposable = Observable.FromCoroutine(viewModel.IEFinalizing).Subscribe();
        }

        /// <summary>
        /// The extra-life retry: the chain runs back, then moves on again.
        /// </summary>
        public override void BS_SpawnerMovingBack(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_SpawnerMovingBack(viewModel);
            StopAll(viewModel);
            viewModel.MovingBackDisposable = Observable.FromCoroutine(viewModel.IEMovingBack)
                .Subscribe(_ => Resume(viewModel));
        }

        public override void BS_SpawnerCalBonus(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_SpawnerCalBonus(viewModel);
            StopAll(viewModel);
            viewModel.DoBonusDisposable = Observable.FromCoroutine(viewModel.IEDoBonus).Subscribe();
        }

        /// <summary>
        /// Marks the touching runs of the chain: each ball gets its neighbours' touch flags, the
        /// number of its run in IntouchIndex (from 1 at the tail), and Debug when it touches one.
        /// </summary>
        public override void BS_ShowIntouch(BallShoot_SpawnerViewModel viewModel)
        {
            base.BS_ShowIntouch(viewModel);
            BallShootMiscScript.UpdateIndex(viewModel.CurrentBalls);
            var run = 0;
            foreach (var ball in viewModel.CurrentBalls)
            {
                ball.InTouchPrevious = ball.Previous(true) != null;
                ball.InTouchNext = ball.Next(true) != null;
                if (!ball.InTouchPrevious) run++;
                ball.IntouchIndex = run;
                ball.Debug = ball.InTouchPrevious || ball.InTouchNext;
            }
        }

        /// <summary>
        /// The chain stops while the bullet is inserted and matched; afterwards the hint check runs
        /// and the chain moves again, unless the hit ended the game (the stop or a lose disposes
        /// this sequence, and a won or finalised board is blocked).
        /// </summary>
        protected virtual void OnChainHit(BallShoot_SpawnerViewModel viewModel, BallShoot_BallViewModel hit, BallShoot_BallViewModel bullet)
        {
            if (bullet == null || bullet == hit || viewModel.CurrentBalls.Contains(bullet)) return;
            Stop(ref viewModel.MovingDisposable);
            Stop(ref viewModel.InsertDisposable);
            viewModel.InsertDisposable = Observable.FromCoroutine(() => IEHit(viewModel, hit, bullet))
                .Subscribe(_ => Resume(viewModel))
                .AddTo(BaseGameService.GamePlayDisposables);
        }

        private IEnumerator IEHit(BallShoot_SpawnerViewModel viewModel, BallShoot_BallViewModel hit, BallShoot_BallViewModel bullet)
        {
            yield return viewModel.IECollide(hit, bullet);
            yield return viewModel.AfterHit();
        }

        /// <summary>
        /// Waits one frame, so the board view has started its background slide, then while the
        /// slide runs.
        /// </summary>
        private IEnumerator IEWaitMapReady()
        {
            yield return null;
            while (BallShoot_GameBoardView.IsPreparingMap)
            {
                yield return null;
            }
        }

        private void Resume(BallShoot_SpawnerViewModel viewModel)
        {
            var board = GameBoard;
            if (!viewModel.Active || (board != null && board.ActionBlock)) return;
            viewModel.ExecuteBS_SpawnerMove();
        }

        private BallShoot_GameBoardViewModel GameBoard
        {
            get
            {
                return BallShootGameService != null && BallShootGameService.GameRoot != null ? BallShootGameService.GameBoard : null;
            }
        }

        private static void StopAll(BallShoot_SpawnerViewModel viewModel)
        {
            Stop(ref viewModel.MovingDisposable);
            Stop(ref viewModel.InsertDisposable);
            Stop(ref viewModel.FinalizingDisposable);
            Stop(ref viewModel.MovingBackDisposable);
            Stop(ref viewModel.DoBonusDisposable);
        }

        private static void Stop(ref IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
                disposable = null;
            }
        }
    }
}
