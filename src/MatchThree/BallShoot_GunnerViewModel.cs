/*
 * Hands out balls for the gunner from its Balls pool. GetAnItem reuses an inactive ball or creates
 * and registers a new one, then resets it, gives it a colour and activates it.
 */
using System;
using System.Linq;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;


namespace MatchThree {
    public class BallShoot_GunnerViewModel : BallShoot_GunnerViewModelBase {
        
		[Inject]
        public MatchThree.BallShoot_BallController BallShoot_BallController;
        
        public BallShoot_GunnerViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public BallShoot_BallViewModel GetAnItem(int color = -1)
        {
            // Takes the first inactive ball so pooled balls are reused before any new one is
            // created.
            var ball = Balls.ToList().Find(x => x.Active == false);
            if (ball == null) // add new item
            {
                ball = BallShoot_BallController.CreateBallShoot_Ball();
                Balls.Add(ball);
            }

            ball.Interval = 0;
            
            // The default of -1 means "pick at random", so this method never produces a wildcard
            // ball. RandomRange with ints excludes the upper bound, giving 0, 1 or 2.
            if (color == -1)
            {
                ball.Color = UnityEngine.Random.RandomRange(0, 3);
            }
            else
            {
                ball.Color = color;
            }
            
            // Activating last marks the ball as taken, so the next call's search skips it.
            ball.Active = true;
            return ball;
        }
    }
}
