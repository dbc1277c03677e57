/*
 * Runs the gunner's two-ball queue: BS_GunnerStart activates, shows and spawns the current ball,
 * and BG_GunnerLoadBall replaces the current ball with an item of the next ball's colour, scales
 * it in and draws a new random next colour.
 */
using MatchThree;
using uFrame.IOC;
using UnityEngine;

namespace MatchThree
{
    public class BallShoot_GunnerController : BallShoot_GunnerControllerBase
    {
        public override void InitializeBallShoot_Gunner(BallShoot_GunnerViewModel viewModel)
        {
            base.InitializeBallShoot_Gunner(viewModel);
        }

        public override void BS_GunnerStart(BallShoot_GunnerViewModel viewModel)
        {
            base.BS_GunnerStart(viewModel);
            viewModel.IsPlaying = true;
            viewModel.CurrentBall.Active = true;
            viewModel.CurrentBall.Display = true;
            viewModel.CurrentBall.ExecuteBS_BallSpawn();
        }

        public override void BS_TurnOff(BallShoot_GunnerViewModel viewModel)
        {
            base.BS_TurnOff(viewModel);
        }

        public override void BG_GunnerReset(BallShoot_GunnerViewModel viewModel)
        {
            base.BG_GunnerReset(viewModel);
        }

        public override void BG_GunnerLoadBall(BallShoot_GunnerViewModel viewModel)
        {
            base.BG_GunnerLoadBall(viewModel);
            // NextBall.Color must already be set, as it becomes the new CurrentBall's colour.
            viewModel.CurrentBall = viewModel.GetAnItem(viewModel.NextBall.Color);
            viewModel.CurrentBall.View.transform.ScaleIn(new Vector3(.8739207f, .8739207f, .8739207f), .5f);
            // The new next colour is 0, 1 or 2, since the integer Random.Range excludes its upper
            // bound.
            viewModel.NextBall.Color = Random.Range(0, 3);
        }
    }
}
