/*
 * Moves each ball along its path, where Interval is the ball's position, clamped to 0 at the start
 * and 1 at the end, and Path.BallInterval is the spacing kept between neighbours. A forward move
 * pushes the ball ahead (Next) by any overlap, so one call can ripple up the whole chain, and a
 * backward move pushes the ball behind (Previous) the same way. A ball that reaches 1 through
 * BS_MoveForward ends the round while the board is playing and is taken off its parent, while
 * BS_MoveFowardOnly only hides it. The other handlers play sounds, score bursts and pass a ball's
 * Special to the game service.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.IOC;

namespace MatchThree
{
    public class BallShoot_BallController : BallShoot_BallControllerBase
    {
        [Inject]
        public BallShootGameService BallShootGameService;

        public override void InitializeBallShoot_Ball(BallShoot_BallViewModel viewModel)
        {
            base.InitializeBallShoot_Ball(viewModel);
            viewModel.ActiveProperty.Subscribe(value =>
            {
            });
        }

        public override void BS_Collide(BallShoot_BallViewModel viewModel, BallShoot_BallViewModel arg)
        {
            base.BS_Collide(viewModel, arg);
            // Every collision plays the hit sound after the base handler.
            MyAudioControllerService.Instance.Play(SoundEnum.ItemHit);
        }
        public override void BS_BallSpawn(BallShoot_BallViewModel viewModel)
        {
            base.BS_BallSpawn(viewModel);
        }
        public override void BS_Burst(BallShoot_BallViewModel viewModel)
        {
            base.BS_Burst(viewModel);
            // The ball is deactivated before scoring, and each burst adds exactly 1 to the score
            // through the game root; the ball's Special is then passed to DoSpecial, so normal
            // balls go through it too.
            viewModel.Active = false;
            BallShootGameService.GameRoot.ExecuteGameRoot_Scoring(1);
            BallShootGameService.DoSpecial(viewModel.Special);
        }
        public override void BS_MoveForward(BallShoot_BallViewModel viewModel, float delta)
        {
            base.BS_MoveForward(viewModel, delta);
            // interval is the spacing between neighbouring balls, in the same units as Interval.
            var interval = viewModel.Path.BallInterval;
            // A zero or negative delta does nothing at all, including the end-of-path check.
            if (delta > 0)
            {
                // A ball still at 0 waits at the start while the ball ahead is closer than one
                // spacing, and enters only once a full gap opens, so queued balls are released one
                // spacing apart.
                if (viewModel.Interval == 0 && viewModel.Next() != null)
                {
                    if (viewModel.Next().Interval == 0)
                    {
                        // Both balls are at the start, so the move is handed on up the queue and
                        // this ball stays at 0.
                        viewModel.Next().ExecuteBS_MoveForward(delta);
                    }
                    else if (viewModel.Next().Interval < interval && viewModel.Next().Interval + delta <interval)
                    {
                        // The ball ahead will still be short of one spacing, so only it moves.
                        viewModel.Next().ExecuteBS_MoveForward(delta);
                    }
                    else if (viewModel.Next().Interval < interval && viewModel.Next().Interval + delta >= interval)
                    {
                        // The ball ahead crosses the spacing mark, so this ball enters by the
                        // overshoot. Example with spacing 0.05, ahead at 0.04 and delta 0.02: this
                        // ball goes to 0.04 - 0.05 + 0.02 = 0.01 and the ball ahead then moves to
                        // 0.06, leaving exactly 0.05 between them.
                        viewModel.Interval = viewModel.Interval + viewModel.Next().Interval - interval + delta;
                        viewModel.Next().ExecuteBS_MoveForward(delta);
                    }
                    else
                    {
                        // The ball ahead already has a full spacing of room, so this ball moves
                        // like any other.
                        viewModel.Interval += delta;
                        if (viewModel.Next() != null)
                        {
                            var gap = viewModel.Next().Interval - viewModel.Interval;
                            // gapDistince is how far the pair falls short of one spacing; pushing
                            // the ball ahead by it restores the spacing, and that ball's own call
                            // pushes the next, so the chain compacts within one call.
                            var gapDistince = viewModel.Path.BallInterval - gap;
                            if (gapDistince > 0)
                            {
                                // push forward gap distance ;
                                viewModel.Next().ExecuteBS_MoveForward(gapDistince);
                            }
                        }
                    }
                }
                else
                {
                    viewModel.Interval += delta;
                    if (viewModel.Next() != null)
                    {
                        // Example with spacing 0.05: this ball moves from 0.30 to 0.32 with the
                        // next at 0.34, the gap is 0.02, so the next is pushed 0.03 to 0.37. A gap
                        // of a full spacing or more pushes nothing.
                        var gap = viewModel.Next().Interval - viewModel.Interval;
                        var gapDistince = viewModel.Path.BallInterval - gap;
                        if (gapDistince > 0)
                        {
                            // push forward gap distance ;
                            viewModel.Next().ExecuteBS_MoveForward(gapDistince);
                        }
                    }
                }
                // Reaching the end clamps to 1 and, while the board is playing, loses the round;
                // the ball is then deactivated, hidden and removed from its parent collection, or
                // only logged when it has no parent.
                if (viewModel.Interval >= 1)
                {
                    viewModel.Interval = 1;
                    if (BallShootGameService.Instance.GameRoot.Board.IsPlaying)
                    {
                        BallShootGameService.Instance.GameRoot.Board.ExecuteGB_Lose();
                    }
                    viewModel.Active = false;
                    viewModel.Display = false;
                    if (viewModel.Parent == null) Debug.Log(viewModel.View + " " + viewModel.Identifier);
                    else viewModel.Parent.Remove(viewModel);
                }
            }
        }
        public override void BS_MoveBackward(BallShoot_BallViewModel viewModel, float delta)
        {
            base.BS_MoveBackward(viewModel, delta);
            // Negative deltas are ignored; a zero delta still runs the neighbour check below.
            if (delta < 0)
            {
                return;
            }
            viewModel.Interval -= delta;
            if (viewModel.Previous() != null)
            {
                // The ball behind is pushed back by the shortfall from one spacing, which recurses
                // down the chain. Example with spacing 0.05: moving 0.40 back by 0.03 to 0.37 with
                // the ball behind at 0.34 pushes that ball 0.02 to 0.32.
                var gap = viewModel.Interval - viewModel.Previous().Interval;
                if (gap < viewModel.Path.BallInterval)
                {
                    viewModel.Previous().ExecuteBS_MoveBackward(viewModel.Path.BallInterval - gap);
                }
            }
            // The clamp at 0 comes after the push, so the push is sized from the unclamped
            // position.
            if (viewModel.Interval <= 0)
            {
                viewModel.Interval = 0;
            }
        }
        public override void BS_PullBackward(BallShoot_BallViewModel viewModel, float delta)
        {
            base.BS_PullBackward(viewModel, delta);
            // When LastNextInTouch is set the pull is applied to that ball, whose backward move
            // drags the balls behind it through the spacing checks; otherwise this ball moves
            // itself.
            var lastNext = viewModel.LastNextInTouch;
            if (lastNext != null)
            {
                lastNext.ExecuteBS_MoveBackward(delta);
            }
            else
            {
                viewModel.ExecuteBS_MoveBackward(delta);
            }
        }
        public override void BS_Combo(BallShoot_BallViewModel viewModel, int arg)
        {
            base.BS_Combo(viewModel, arg);
            // Combo counts 1 to 5 each have their own sound; any other count plays nothing.
            switch (arg)
            {
                    case 1:
                        MyAudioControllerService.Instance.Play(SoundEnum.ComboX1);
                        break;
                    case 2:
                        MyAudioControllerService.Instance.Play(SoundEnum.ComboX2);
                        break;
                    case 3:
                        MyAudioControllerService.Instance.Play(SoundEnum.ComboX3);
                        break;
                    case 4:
                        MyAudioControllerService.Instance.Play(SoundEnum.ComboX4);
                        break;
                    case 5:
                        MyAudioControllerService.Instance.Play(SoundEnum.ComboX5);
                        break;
            }
        }
        public override void BS_Blink(BallShoot_BallViewModel viewModel)
        {
            base.BS_Blink(viewModel);
        }
        public override void BS_MoveFowardTo(BallShoot_BallViewModel viewModel, float arg)
        {
            base.BS_MoveFowardTo(viewModel, arg);
            // Only moves forward: a target at or behind the current Interval does nothing.
            // Example: Interval 0.2 and target 0.5 give a delta of 0.3.
            var delta = arg - viewModel.Interval;
            if (delta > 0)
            {
                viewModel.ExecuteBS_MoveFowardOnly(delta);
            }
        }
        /// <summary>
        /// Same queueing and push rules as BS_MoveForward, recursing through BS_MoveFowardOnly, but
        /// a ball passing 1 is only hidden: it is not clamped, stays active and in its parent, and
        /// never loses the round.
        /// </summary>
        public override void BS_MoveFowardOnly(BallShoot_BallViewModel viewModel, float delta)
        {
            base.BS_MoveFowardOnly(viewModel, delta);
            var interval = viewModel.Path.BallInterval;
            if (delta > 0)
            {
                if (viewModel.Interval == 0 && viewModel.Next() != null)
                {
                    if (viewModel.Next().Interval == 0)
                    {
                        viewModel.Next().ExecuteBS_MoveFowardOnly(delta);
                    }
                    else if (viewModel.Next().Interval < interval &&
                             viewModel.Next().Interval + delta < interval)
                    {
                        viewModel.Next().ExecuteBS_MoveFowardOnly(delta);
                    }
                    else if (viewModel.Next().Interval < interval &&
                             viewModel.Next().Interval + delta >= interval)
                    {
                        viewModel.Interval = viewModel.Interval + viewModel.Next().Interval - interval + delta;
                        viewModel.Next().ExecuteBS_MoveFowardOnly(delta);
                    }
                    else
                    {
                        viewModel.Interval += delta;
                        if (viewModel.Next() != null)
                        {
                            var gap = viewModel.Next().Interval - viewModel.Interval;
                            var gapDistince = viewModel.Path.BallInterval - gap;
                            if (gapDistince > 0)
                            {
                                // push forward gap distance ;
                                viewModel.Next().ExecuteBS_MoveFowardOnly(gapDistince);
                            }
                        }
                    }
                }
                else
                {
                    viewModel.Interval += delta;
                    if (viewModel.Next() != null)
                    {
                        var gap = viewModel.Next().Interval - viewModel.Interval;
                        var gapDistince = viewModel.Path.BallInterval - gap;
                        if (gapDistince > 0)
                        {
                            // push forward gap distance ;
                            viewModel.Next().ExecuteBS_MoveFowardOnly(gapDistince);
                        }
                    }
                }
                if (viewModel.Interval >= 1)
                {
                    viewModel.Display = false;
                }
            }
        }
        public override void BS_BecomeSpecial(BallShoot_BallViewModel viewModel, BallSpecial arg)
        {
            base.BS_BecomeSpecial(viewModel, arg);
        }
        public override void BS_TestBombHit(BallShoot_BallViewModel viewModel)
        {
            base.BS_TestBombHit(viewModel);
        }
        public override void BS_TestBombExplode(BallShoot_BallViewModel viewModel)
        {
            base.BS_TestBombExplode(viewModel);
        }
    }
}
