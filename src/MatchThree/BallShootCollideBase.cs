/*
 * Pairs two ball view models, Hit and Bullet, each exposed as a plain get/set property over a
 * private field with no checks.
 */
using MatchThree;


using uFrame.Attributes;
using uFrame.MVVM;

namespace MatchThree
{
    public class BallShootCollideBase
    {
        private BallShoot_BallViewModel _Hit;
        private BallShoot_BallViewModel _Bullet;

        public BallShoot_BallViewModel Hit
        {
            get { return _Hit; }
            set { _Hit = value; }
        }

        public BallShoot_BallViewModel Bullet
        {
            get { return _Bullet; }
            set { _Bullet = value; }
        }

    }
}
