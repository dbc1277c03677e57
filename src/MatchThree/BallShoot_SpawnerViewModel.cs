/*
 * Drives a chain of balls along a path as Unity coroutines: spawning, moving, inserting fired
 * balls, resolving matches, and clearing the board at the end. CurrentBalls is the shared, ordered
 * chain: index 0 is the newest ball at the path start and the last entry is the one furthest
 * along, with each position held as Interval, where 0 is the start and 1 the end of the path.
 * Balls is a pool that GetAnItem recycles. IEStartSpawn fills the initial chain, IEMoving then
 * advances it and spawns forever, IECollide handles a hit, and IEFinalizing, IEDoBonus and
 * IEMovingBack handle ending phases. Each coroutine except IEMoving sets Busy while it works and
 * clears it when it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MatchThree;
using UniRx;
using UniRx.Operators;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.Serialization;
using uFrame.MVVM;
using Invert.Core.GraphicDesigner;


namespace MatchThree {
    
    public class BallShoot_SpawnerViewModel : BallShoot_SpawnerViewModelBase {
        
        /// <summary>
        /// Supplies timing values such as BoostUpDuration, SpeedScale and MergeBackSpeed, and the
        /// game root and board that receive commands.
        /// </summary>
        [Inject]
        public  BallShootGameService BallShootGameService;
        
        /// <summary>
        /// Used by GetAnItem to create a new ball when the pool has no free one.
        /// </summary>
        [Inject]
        public  BallShoot_BallController BallShoot_BallController;
        
        public CompositeDisposable Disposables = new CompositeDisposable();

        /// <summary>
        /// Seconds waited after Path.StartIntroduce before the first ball spawns.
        /// </summary>
        private float _waitForIntroduce = 0.5f;

        public System.IDisposable InsertDisposable;

        public System.IDisposable MovingDisposable;

        public System.IDisposable FinalizingDisposable;

        public System.IDisposable MovingBackDisposable;

        public System.IDisposable DoBonusDisposable;

        /// <summary>
        /// Number of balls spawned so far; it also serves as the index of the next entry in
        /// Descirptor.Balls.
        /// </summary>
        public int SpawnCount;

        public BallShoot_SpawnerViewModel(IEventAggregator aggregator)
                : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Check for sawning all required balls in level
        /// </summary>
        /// <returns></returns>
        public bool FinishSpawn{
            // False whenever the level has no ball list, so a random-ball level never counts as
            // fully spawned. Example: 30 listed balls and SpawnCount 30 gives true.
            get{
                if(Descirptor == null || Descirptor.Balls == null || Descirptor.Balls.Count == 0)
                return false;

                return SpawnCount == Descirptor.Balls.Count;
            }
        }
        
        public bool FinishInit()
        {
            if(Descirptor == null)
            return false;

            // Uses >=, so the initial fill counts as done once SpawnCount reaches InitBall.
            return SpawnCount >= Descirptor.InitBall;
        }

        /// <summary>
        /// When first ball inside spawner, or they interval are enough to spawn an additional ball  
        /// </summary>
        /// <returns></returns>
        public bool ReadyToSpawn(){
            // Only the newest ball is checked: a spawn is allowed when the chain is empty or that
            // ball has moved at least one BallInterval from the start, which leaves one ball's
            // spacing for the new one at Interval 0.
            return this.CurrentBalls.Count == 0 || this.CurrentBalls[0].Interval >= Path.BallInterval;
        }


        /// <summary>
        /// Start creating balls until having enough init ball
        /// </summary>
        /// <returns></returns>
        public IEnumerator IEStartSpawn(){
            Busy = true;
            // Waits for the path object to become active, since it cannot be initialized before
            // then.
            while(!Path.gameObject.activeInHierarchy)
                yield return null;
            Path.InitPath(true);
            Path.StartIntroduce();

            yield return new WaitForSeconds(_waitForIntroduce);
            CurrentBalls.Clear();

            // Per-frame step during the fill, not scaled by frame time: the head moves one
            // BallInterval every BoostUpDuration frames.
            float initInterval = Path.BallInterval / BallShootGameService.BoostUpDuration;

            // Frames where IsPlaying is false neither move nor spawn, so the fill pauses.
            while(!FinishInit()){
                if(IsPlaying){
                    float delta;
                    float introduceRatio = SpawnCount * 1f / Descirptor.InitBall;
                    // For the first 70% of the fill the step stays at full boost. After that the
                    // ratio is remapped from 1 (at 70%) down to 0 (at 100%) and the step is lerped
                    // toward the normal moving speed. Example: InitBall 20 and SpawnCount 17 gives
                    // 0.85, remapped to 0.5, so the step is halfway between the two speeds.
                    if(introduceRatio < 0.7f){
                        delta = initInterval;
                    }
                    else{
                        float movingDelta = Time.deltaTime / Path.TotalMoveTime * BallShootGameService.Instance.SpeedScale;
                        introduceRatio = (1f - introduceRatio) / (1f - 0.7f);
                        delta =  Mathf.Lerp(movingDelta,
                                            initInterval,
                                            introduceRatio);
                    }
                    if(CurrentBalls.Count > 0)
                        this.CurrentBalls[0].ExecuteBS_MoveForward(delta);
                    CalculateHoleOpeness();
                    if(ReadyToSpawn()){
                        // Without a ball list every spawn is random; with one, balls are taken in
                        // order and spawning stops at the end of the list.
                        if(Descirptor.Balls == null || Descirptor.Balls.Count == 0){
                            Spawm(BallShoot_Ball.Random());
                            SpawnCount++;
                        }
                        else if(SpawnCount < Descirptor.Balls.Count){
                            Spawm(Descirptor.Balls[SpawnCount]);
                            SpawnCount++;
                        }
                    }
                }
                yield return null;
            }
            Busy = false;
        }

        /// <summary>
        /// Main moving ball coroutine
        /// </summary>
        /// <returns></returns>
        public IEnumerator IEMoving(){
            IsMoving = true;
            // This loop never ends by itself; it stops only when the coroutine is stopped from
            // outside.
            while(true){
                if(IsPlaying){
                    // Normal speed as a fraction of the path per frame. Example: TotalMoveTime 60,
                    // SpeedScale 1 and a 1/60 s frame give about 0.000278, so the head crosses the
                    // whole path in 60 s.
                    float delta = Time.deltaTime / Path.TotalMoveTime * BallShootGameService.Instance.SpeedScale;
                    // Only the head ball is moved directly; how the rest of the chain follows is
                    // handled in the ball view model.
                    if(CurrentBalls.Count > 0)
                        this.CurrentBalls[0].ExecuteBS_MoveForward(delta);
                    CalculateHoleOpeness();
                    if(ReadyToSpawn()){
                        if(Descirptor.Balls == null || Descirptor.Balls.Count == 0){
                            Spawm(BallShoot_Ball.Random());
                            SpawnCount++;
                        }
                        else if(SpawnCount < Descirptor.Balls.Count){
                            Spawm(Descirptor.Balls[SpawnCount]);
                            SpawnCount++;
                        }
                    }
                }
                yield return null;
            }
        }

        public IEnumerator AfterHit()
        {
            // Asks the game root to run its timer-ball check, then yields one frame.
            BallShootGameService.GameRoot.ExecuteBS_TimerBallCheck();

            yield return null;
        }
    
        
        /// <summary>
        /// Main coroutine when a ball is collide.
        /// It slow down moving speed when the bullet enter and then find best path to insert the new ball the queue
        /// </summary>
        /// <param name="hit"></param>
        /// <param name="bullet"></param>
        /// <returns></returns>
        public IEnumerator IECollide(BallShoot_BallViewModel hit, BallShoot_BallViewModel bullet){
            // Waits one frame before anything changes, then marks the spawner busy and stops the
            // moving state for the rest of the collision.
            yield return null;
            Busy = true;
            IsMoving = false;

            Vector3 bulletPos = bullet.View.transform.position;
            // The two candidate slots lie one BallInterval ahead of and behind the hit ball.
            // Example: hit at 0.5 with BallInterval 0.02 compares the bullet's distance to the
            // points at 0.52 and 0.48.
            Vector3 nextPos =   Path.Reparamater.GetPos(hit.Interval + Path.BallInterval);
            Vector3 prePos =    Path.Reparamater.GetPos(hit.Interval - Path.BallInterval);
            float distanceNext =    Vector3.Distance(bulletPos, nextPos);
            float distancePre =     Vector3.Distance(bulletPos, prePos);

            bool insertNext = distanceNext < distancePre;

            bullet.Active = false;
            bullet.Display = false;

            int hitIndex = CurrentBalls.IndexOf(hit);
            // Higher indices are further along the path, so inserting after the hit ball puts the
            // new ball ahead of it.
            int insertIndex = insertNext ? hitIndex + 1 : hitIndex;

            // The bullet is hidden and a pooled ball takes its colour and special, so the bullet
            // object itself never joins the chain.
            BallShoot_BallViewModel insert = GetAnItem();
            insert.Color = bullet.Color;
            insert.Special = bullet.Special;
            CurrentBalls.Insert(insertIndex, insert);
            
            insert.Parent = CurrentBalls;
            
            float t = 0;
            float insertTime = 0.1f;
            insert.View.transform.position = bullet.View.transform.position;
            float desInterval = insertNext ? hit.Interval + Path.BallInterval : hit.Interval;
            // The insert starts one BallInterval behind its slot and slides into it over 0.1 s,
            // while its world position lerps from the bullet's position to the slot's point.
            float fromInterval = desInterval - Path.BallInterval;
            Vector3 from = bullet.View.transform.position;
            Vector3 des = Path.Reparamater.GetPos(desInterval);
            insert.Interval = fromInterval;

            while(t < insertTime){
                t += Time.deltaTime;
                float delta = t / insertTime;
                float toInterval =  Mathf.Lerp(fromInterval,
                                                desInterval,
                                                delta);
                insert.ExecuteBS_MoveFowardTo(toInterval);
                CalculateHoleOpeness();
                insert.View.transform.position = Vector3.Lerp(from, des, t / insertTime);

                yield return null;
            }

            // Lose
            if(CurrentBalls.Last().Interval >= 1f){
                ExecuteBS_SpawnerStop();
                BallShootGameService.Instance.GameRoot.Board.ExecuteGB_Lose();
            }

            
            var currentBall = insert;
            var previousBall = default(BallShoot_BallViewModel);
            List<BallShoot_BallViewModel> exlodeBalls;
            // GetExplode fills the group to burst and overwrites currentBall and previousBall with
            // the balls on either side of the resulting gap, which the merge loop below uses.
            currentBall.GetExplode(out exlodeBalls, out currentBall, out previousBall);
            int combo = 0;


            // Fewer than three matching balls means nothing bursts and no merge follows.
            if (exlodeBalls.Count >= 3) 
            {
                MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                for (int i = 0; i < exlodeBalls.Count; i++) {
                    CurrentBalls.Remove(exlodeBalls[i]);
                    exlodeBalls[i].ExecuteBS_Burst();
                }
                exlodeBalls.Clear();



                // After a burst, while the balls on both sides of the gap share a colour,
                // currentBall is pulled back to close the gap and the group it forms is checked
                // again.
                while (currentBall != null && previousBall != null && currentBall.SameColorWith(previousBall)) {
                    float intervalDistance = currentBall.Interval - previousBall.Interval - Path.BallInterval;
                    // Merge duration in seconds is the gap measured in ball spacings times
                    // MergeBackSpeed. Example: a gap of two spacings with MergeBackSpeed 0.1 takes
                    // 0.2 s.
                    float time = intervalDistance / Path.BallInterval * BallShootGameService.Instance.MergeBackSpeed;
                    t = 0;
                    float temp = 0;
                    while(t < time){
                        var lerp = Mathf.Lerp(0, intervalDistance, t / time);
                        // Pulls only the increment since the last frame, so the per-frame pulls
                        // add up to the whole gap.
                        currentBall.ExecuteBS_PullBackward(lerp - temp);
                        temp = lerp;

                        t += Time.deltaTime;
                        yield return null;
                    }
                    // A final pull lands the ball exactly one BallInterval after previousBall,
                    // removing any shortfall left by frame timing.
                    float desireInterval = previousBall.Interval + Path.BallInterval;
                    float pull = currentBall.Interval - desireInterval;
                    currentBall.ExecuteBS_PullBackward(pull);

                    currentBall.GetExplode(out exlodeBalls, out currentBall, out previousBall);

                    if (exlodeBalls.Count >= 3) 
                    {
                        
                        // Caps the value passed to ExecuteBS_Combo at 5.
                        if(combo >= 5)
                            combo = 5;
                        exlodeBalls[exlodeBalls.Count / 2].ExecuteBS_Combo(combo);
                        // Only these chain bursts score the 10 points here; the first burst of the
                        // collision scores nothing in this method.
                        BallShootGameService.GameRoot.ExecuteGameRoot_Scoring(10);
                        combo++;
                        // Pres and Nexts are taken before the burst removes the exploded balls
                        // from the chain; each list then blinks in turn, 50 ms apart.
                        var pre3 = exlodeBalls.First().Pres(3, true);
                        var next3 = exlodeBalls.Last().Nexts(3, true);

                        MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                        for (int i = 0; i < exlodeBalls.Count; i++) {
                            CurrentBalls.Remove(exlodeBalls[i]);
                            exlodeBalls[i].ExecuteBS_Burst();
                        }

                        for (int i = 0; i < pre3.Count; i++){
                            int index = i;
                            Observable.Timer(TimeSpan.FromMilliseconds(50 * (i +1))).Subscribe((_) =>{
                                pre3[index].ExecuteBS_Blink();    
                            });
                        }
                        
                        for (int i = 0; i < next3.Count; i++){
                            int index = i;
                            Observable.Timer(TimeSpan.FromMilliseconds(50 * (i + 1))).Subscribe((_) =>{
                                next3[index].ExecuteBS_Blink();    
                            });
                        }
                        // Moves pre3[0] backward along a quad ease-out curve, adding up to one
                        // BallInterval over 0.2 s.
                        if(pre3.Count > 0){
                            t = 0;
                            float lastInterval = 0;
                            float bounceInterval = Path.BallInterval;
                            float bounceTime = 0.2f;
                            while(t < bounceTime){
                                            // bound effect
                                t += Time.deltaTime;
                                var method = com.spacepuppy.Tween.EaseMethods.GetEase(com.spacepuppy.Tween.EaseStyle.QuadEaseOut);
                                var delta = com.spacepuppy.Tween.EaseMethods.EasedLerp(method, 0, bounceInterval, t / bounceTime);
                                pre3[0].ExecuteBS_MoveBackward(delta - lastInterval);
                                lastInterval = delta;
                                yield return null;
                            }
                        }
                        // combo is incremented before this test, so the rainbow ball is created on
                        // the second chain burst of a collision.
                        if(combo == 2){
                            BallShootGameService.GameBoard.ExecuteBS_CreateSpecialBall(BallSpecial.Rainbow);
                        }
                        BallShootGameService.GameRoot.HintCount++;
                    }
                }



            }
            Busy = false;
            // Runs on every collision, whether or not anything burst.
            BallShootGameService.Instance.CheckGameWin();
        }


        public IEnumerator IEFinalizing(){
            Debug.Log("IEFinalizing");
            MyAudioControllerService.Instance.Play(SoundEnum.BoardLose);
            MyAudioControllerService.Instance.Play(SoundEnum.BoardStart);
            Busy = true;
            var delta = Path.BallInterval / BallShootGameService.BoostUpDuration;
            // Keeps looping until no ball in the whole pool is Active, not just those in
            // CurrentBalls.
            while(Balls.Any(y => y.Active)){
                for (int i = 0; i < this.CurrentBalls.Count; i++) {
                    // Every ball moves by the same fixed boost step per frame, and one that
                    // reaches 1 is hidden, removed and plays a burst sound.
                    this.CurrentBalls[i].Interval += delta;

                    if(this.CurrentBalls[i].Interval >= 1){
                        this.CurrentBalls[i].Active = false;
                        this.CurrentBalls[i].Display = false;
                        this.CurrentBalls.RemoveAt(i);
                        // Steps the index back after RemoveAt so the ball that shifted into this
                        // slot is not skipped.
                        i--;
                        MyAudioControllerService.Instance.Play(SoundEnum.ItemBurst);
                    }
                }
                CalculateHoleOpeness();
                yield return null;
            }
            Busy = false;
        }

        public IEnumerator IEDoBonus(){
            MyAudioControllerService.Instance.Play(SoundEnum.BoardFinish);
            Busy = true;

            float lastInterval = CurrentBalls.Count > 0 ? CurrentBalls.Last().Interval : 0f;


            float bonusInterval = Path.BallInterval * 1.5f;
            // Counts how many bonus markers fit in the empty stretch between the last ball and the
            // path end. Example: last ball at 0.5 and BallInterval 0.1 give a spacing of 0.15 and
            // floor(0.5 / 0.15) = 3. An empty chain measures from 0.
            int bonus = Mathf.FloorToInt((1 - lastInterval) / bonusInterval);

            for (int i = bonus - 1; i >= 0; i--) {
                // With 3 markers the positions are 0.7, 0.85 and 1.0, placed in that order 0.075 s
                // apart, each scoring 5.
                float interval = 1 - i * bonusInterval;
                Vector3 pos = Path.Reparamater.GetPos(interval);
                ImagePoolItem score = AdvancedPoolManager.Instance.SpawnImg("Bonus", pos, true, -1);
                BallShootGameService.GameRoot.ExecuteGameRoot_Scoring(5);
                    yield return new WaitForSeconds(0.075f);
            }
            yield return new WaitForSeconds(0.3f);
            Busy = false;
        }

        public IEnumerator IEMovingBack(){
            Debug.Log("IEMovingBack");
            Busy = true;
            MyAudioControllerService.Instance.Play(SoundEnum.BoardStart);
            float t_moveback = 0.333f;
            float t = 0;
            var movingBackDelta = Path.BallInterval / BallShootGameService.BoostUpDuration;
            // t grows by each step's delta, not by elapsed time, so the loop ends once about 0.333
            // of the path length has been pulled back, whatever the frame rate.
            while(t < t_moveback){
                float delta;
                if(t / t_moveback < 0.7f){
                    delta = movingBackDelta;
                } else{
                    float movingDelta = Time.deltaTime / Path.TotalMoveTime * BallShootGameService.Instance.SpeedScale;
                    // Past 70% of that distance the step eases from the boost speed toward the
                    // normal moving speed, as in IEStartSpawn.
                    float ratio = (1 - t / t_moveback) / (1f - 0.7f);
                    delta = Mathf.Lerp(movingDelta,
                                        movingBackDelta,
                                        ratio);              
                }
                for (int i = 0; i < CurrentBalls.Count; i++) {
                    CurrentBalls[i].Interval -= delta;
                    if(CurrentBalls[i].Interval < 0){
                        // Clamped at 0, so the balls nearest the start pile up there instead of
                        // going below it.
                        CurrentBalls[i].Interval = 0;
                    }
                }
                CalculateHoleOpeness();
                yield return null;
                t += delta;
            }
            Busy = false;
        }


        void CalculateHoleOpeness(){
            if(CurrentBalls == null || CurrentBalls.Count == 0){
                HoleOpeness = 1;
                return;
            }
            BallShoot_BallViewModel lastBall = CurrentBalls[CurrentBalls.Count - 1];
            
            // The hole stays shut until the last ball is within about four ball spacings of the
            // end. Example: BallInterval 0.02 gives 0 for a last ball at 0.9, 0.5 at 0.95, and 1
            // from 0.98 on. An empty chain gives 1.
            HoleOpeness = 1 - Mathf.Clamp((1f- Path.BallInterval - lastBall.Interval) / (Path.BallInterval * 3) , 0, 1);
        }

        /// <summary>
        /// The new ball becomes the head at Interval 0. Only Color comes from the descriptor, so
        /// Special stays None as GetAnItem sets it.
        /// </summary>
        public BallShoot_BallViewModel Spawm(BallShoot_Ball descriptor){
            var ball = GetAnItem();
            CurrentBalls.Insert(0, ball);

            ball.Parent = CurrentBalls;
            
            ball.Color = descriptor.Color;
            return ball;

        }

        public BallShoot_BallViewModel GetAnItem()
        {
            // Reuses the first pooled ball that is both inactive and hidden; if there is none, a
            // new one is created and added to the pool. Display is not set here.
            var item = Balls.ToList().Find(x => !x.Active && !x.Display);
            if(item == null)
            {
                item = BallShoot_BallController.CreateBallShoot_Ball();
                Balls.Add(item);
            }
            item.Active = true;
            item.Path = Path;
            item.Special = BallSpecial.None;
            item.Interval = 0;
            item.InTouchNext = false;
            item.InTouchPrevious = false;
            return item;
        }

        public bool IsFinish(){
            // Also false for random-ball levels, because FinishSpawn is.
            return FinishSpawn && CurrentBalls != null && CurrentBalls.Count == 0;
        }

        public bool InsideBoard(){
            if(CurrentBalls == null || CurrentBalls.Count == 0)
                return false;
            var next = CurrentBalls.Last();
            // True when the last ball has no path or is within three ball spacings of the start;
            // an empty chain gives false.
            return  !(next.Path != null && next.Interval > next.Path.BallInterval * 3);
        }


    }
}
