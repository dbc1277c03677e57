using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// Helpers for the ball chain.
    /// </summary>
    public static class BallShootMiscScript
    {
        /// <summary>
        /// Sets each ball's IndexInLine to its position in the given list (a chain or part of one).
        /// </summary>
        public static void UpdateIndex(IEnumerable<BallShoot_BallViewModel> balls)
        {
            var index = 0;
            foreach (var ball in balls)
            {
                ball.IndexInLine = index++;
            }
        }

        /// <summary>
        /// The given balls plus, for each bomb among them, the active balls of the same chain inside
        /// its blast (BallShoot_BallView.InRangeOfBomb). Each ball appears once, the given ones
        /// first. Calling it again on the result reaches bombs caught in a blast.
        /// </summary>
        public static List<BallShoot_BallViewModel> InRangeOfBomb(List<BallShoot_BallViewModel> balls)
        {
            var result = new List<BallShoot_BallViewModel>(balls);
            foreach (var ball in balls)
            {
                var view = ball.View as BallShoot_BallView;
                if (ball.Special != BallSpecial.Bomb || view == null) continue;
                foreach (var other in view.InRangeOfBomb())
                {
                    if (other != null && other.Active && other.Parent == ball.Parent && !result.Contains(other))
                    {
                        result.Add(other);
                    }
                }
            }
            return result;
        }
    }
}
