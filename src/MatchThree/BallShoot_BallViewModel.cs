/*
 * Tracks a ball's place in its parent line and finds its neighbours for chain and match checks.
 * Next and Previous step one slot along Parent, optionally only to a ball that touches this one on
 * the path. Nexts, Pres and the LastNextInTouch and LastPreviousInTouch properties chain those
 * steps. GetAdjacents2 and GetExplode scan outward in both directions and stop at the first ball
 * that fails the colour or touch test. A colour of -1 is a wildcard that matches any colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchThree  {
    public class BallShoot_BallViewModel : BallShoot_BallViewModelBase {

        public bool InTouchNext;
        public bool InTouchPrevious;

        public BallShoot_BallViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Uses this ball's own Color as the key into the game service's ColorChanger table and
        /// returns the value stored there.
        /// </summary>
        public int ColorAfterChanger()
        {
            return BallShootGameService.Instance.ColorChanger[Color];
        }

        /// <summary>
        /// Returns the ball in the next slot of Parent, or null at the end of the line. With
        /// inTouch set it also returns null when a gap separates the two balls.
        /// </summary>
        public BallShoot_BallViewModel Next(bool inTouch = false)
        {
            if (Parent == null)
                UnityEngine.Debug.LogError("There is no parent" + View + " " + Identifier);
            // IndexOf gives -1 when this ball is not in Parent, which sends control to the error
            // log and a null result.
            var index = Parent.IndexOf(this);
            if (index >= 0 && index < Parent.Count) {
                if (index < Parent.Count - 1) {
                    var next = Parent[index + 1];
                    // Two balls touch when the gap, next.Interval - Interval - BallInterval, is
                    // negative (they overlap) or within 0.00001 of zero. Example: with
                    // BallInterval 1 and this ball at 3, a next ball at 4 gives a gap of 0 and is
                    // returned, while one at 4.5 gives 0.5 and yields null.
                    if (!inTouch || (inTouch && (next.Interval - this.Interval - Path.BallInterval < 0 || Mathf.Abs(next.Interval - this.Interval - Path.BallInterval) < 0.00001f)))
                        return next;
                }
            }
            else
                UnityEngine.Debug.LogError("There ball " + Identifier + " is not belong to parent");
            return null;
        }


        /// <summary>
        /// Mirror of Next for the slot before this ball. It returns null at the start of the line
        /// or, with inTouch, when a gap lies behind this ball.
        /// </summary>
        public BallShoot_BallViewModel Previous(bool inTouch = false)
        {
            if (Parent == null)
                UnityEngine.Debug.LogError("There is no parent");
            var index = Parent.IndexOf(this);
            if (index >= 0 && index < Parent.Count) {
                
                if (index > 0) {
                    var previous = Parent[index - 1];
                    if (!inTouch || (inTouch && (this.Interval - previous.Interval - Path.BallInterval < 0 || Mathf.Abs(this.Interval - previous.Interval - Path.BallInterval) < 0.00001f)))
                        return previous;
                }
            }
            else
                UnityEngine.Debug.LogError("There ball is not belong to parent");
            return null;
        }

        /// <summary>
        /// Collects up to count successive Next results, nearest first. The list is shorter if a
        /// null ends the walk, and it is empty when count is zero or less.
        /// </summary>
        public List<BallShoot_BallViewModel> Nexts(int count, bool inTouch = false)
        {
            var list = new List<BallShoot_BallViewModel>();
            
            var current = this;
            for (var i = 0 ; i < count; i++) {
                var next = current.Next(inTouch);
                if (next != null) {
                    list.Add(next);
                    current = next;
                }
                else
                    break;
            }
                
            return list;
        }

        /// <summary>
        /// Same walk as Nexts but backwards, so the list runs from the nearest previous ball
        /// outward, the reverse of line order.
        /// </summary>
        public List<BallShoot_BallViewModel> Pres(int count, bool inTouch = false)
        {
            var list = new List<BallShoot_BallViewModel>();

            var current = this;
            for (var i = 0; i < count; i++) {
                var previous = current.Previous(inTouch);
                if (previous != null) {
                    list.Add(previous);
                    current = previous;
                }
                else
                    break;
            }
            return list;
        }

        /// <summary>
        /// Follows touching Next links to the far end of the contiguous run after this ball. It
        /// returns null, not this ball, when the immediate next ball is missing or not touching.
        /// </summary>
        public BallShoot_BallViewModel LastNextInTouch
        {
            get
            {
                var last = Next(true);
                BallShoot_BallViewModel lastnext;
                while (last != null)
                {
                    lastnext = last.Next(true);
                    if (lastnext == null)
                        break;
                        last = lastnext;
                    
                }
                return last;
            }
        }

        /// <summary>
        /// Backward counterpart of LastNextInTouch. It gives the first ball of the touching run
        /// before this one, or null when nothing touches from behind.
        /// </summary>
        public BallShoot_BallViewModel LastPreviousInTouch
        {
            get
            {
                var last = Previous(true);
                BallShoot_BallViewModel lastprev;
                while (last != null)
                {
                    lastprev = last.Previous(true);
                    if (lastprev == null)
                        break;
                        last = lastprev;
                    
                }
                return last;
            }
        }

        /// <summary>
        /// Splits the run around this ball into nextBalls and preBalls, optionally filtered by
        /// exact colour and by touch. Both lists are in line order. nextBalls starts with this
        /// ball, while preBalls never contains it. newCheckItem is the first ball after the run
        /// that failed the test.
        /// </summary>
        public void GetAdjacents2(out List<BallShoot_BallViewModel> preBalls, out List<BallShoot_BallViewModel> nextBalls, out BallShoot_BallViewModel newCheckItem, bool sameColor = false, bool inTouch = false)
        {
            // The touch tolerance scales with ball spacing. For example, a BallInterval of 0.4
            // allows a 0.02 gap.
            float precision = Path.BallInterval / 20f;
            newCheckItem = null;
            nextBalls = new List<BallShoot_BallViewModel>();
            nextBalls.Add(this);
            
            var index = Parent.IndexOf(this);

            var currentItem = this;
            for (var i = index + 1; i < Parent.Count; i++) {
                var item = Parent[i];
                // Each ball is compared with the last ball accepted, not with this one. A single
                // gap or colour break therefore ends the run even if later balls would match. This
                // colour test is exact: a wildcard does not match here.
                if ((!sameColor || (sameColor && item.Color == this.Color)) && (!inTouch || (inTouch && (item.Interval - currentItem.Interval - Path.BallInterval < 0 || Mathf.Abs(item.Interval - currentItem.Interval - Path.BallInterval) < precision)))) {
                    nextBalls.Add(item);
                    currentItem = item;
                }
                else {
                    // Only the forward scan records the ball that ended it. The backward scan just
                    // stops.
                    newCheckItem = Parent[i];
                    break;
                }
            }

            currentItem = this;
            index = Parent.IndexOf(this);
            preBalls = new List<BallShoot_BallViewModel>();
            for (var i = index - 1; i >= 0; i--) {
                var item = Parent[i];
                if ((!sameColor || (sameColor && item.Color == this.Color)) && (!inTouch || (inTouch && (currentItem.Interval - item.Interval - Path.BallInterval < 0 || Mathf.Abs(currentItem.Interval - item.Interval - Path.BallInterval) < precision)))) {
                    // Inserting at the front keeps preBalls in line order while the scan moves
                    // backwards.
                    preBalls.Insert(0, item);
                    currentItem = item;
                }
                else
                    break;
            }
            
            BallShootMiscScript.UpdateIndex(preBalls);
            BallShootMiscScript.UpdateIndex(nextBalls);

            // Every ball gathered, this one included, gets its Debug flag set.
            preBalls.ForEach(x => x.Debug = true);
            nextBalls.ForEach(x => x.Debug = true);
        }

        /// <summary>
        /// Finds the wildcard-aware, touching run of same-coloured balls around this one and widens
        /// it with InRangeOfBomb. It also reports the nearest balls left outside on each side. Both
        /// neighbours come back null when the run is shorter than three.
        /// </summary>
        public void GetExplode(out List<BallShoot_BallViewModel> explodeBalls, out BallShoot_BallViewModel nextBall,
            out BallShoot_BallViewModel previousBall)
        {

            // The line is re-indexed before scanning. The IndexInLine values used later come from
            // this call and the one after the size check.
            BallShootMiscScript.UpdateIndex(Parent);

            float precision = Path.BallInterval/20f;

            nextBall = null;
            previousBall = null;
            explodeBalls = new List<BallShoot_BallViewModel>();
            explodeBalls.Add(this);
            
            // For a wildcard ball this value is replaced by the resolved colour below. Otherwise
            // it is the ball's own colour.
            var color = Color;

            var index = Parent.IndexOf(this);

            var currentItem = this;
            //Mixed
            if (color == -1)
            {
                // A wildcard ball takes the colour of its longer side. Both sides step outward
                // together, and the walk stops as soon as either side fails or ends. nextColor and previousColor adopt
                // the first concrete colour met. Example: a next side of 2,2,1 and a previous side
                // of 3,1 give nextCount=2 and previousCount=1, so the colour is 2. Ties go to the next side. If every
                // ball met is a wildcard, the colour stays -1 and matches anything.
                var nextCount = 0;
                var previousCount = 0;
                var nextColor = color;
                var previousColor = color;
                // Index j is the distance from this ball. Reaching the end of either side sets
                // that side's flag to false, so the loop cannot run past both ends.
                for (var j = 1; j < Parent.Count; j++)
                {
                    var nextMatches = true;

                    var nextIndex = index + j;
                    if (nextIndex < Parent.Count)
                    {
                        var item = Parent[nextIndex];
                        // Later balls are compared with the adopted colour. On a next side of
                        // -1,2,1 the wildcard and then the 2 match, and the 1 fails.
                        if (ColorValidate(item.Color, nextColor))
                        {
                            nextCount += 1;
                            if (nextColor == -1 && item.Color != -1)
                            {
                                nextColor = item.Color;
                            }
                        }
                        else
                        {
                            nextMatches = false;
                        }
                    }
                    else
                    {
                        nextMatches = false;
                    }
                    var previousMatches = true;
                    var previousIndex = index - j;
                    if (previousIndex >= 0 && previousIndex < Parent.Count)
                    {
                        var item = Parent[previousIndex];
                        if (ColorValidate(item.Color, previousColor))
                        {
                            previousCount += 1;
                            if (previousColor == -1 && item.Color != -1)
                            {
                                previousColor = item.Color;
                            }
                        }
                        else
                        {
                            previousMatches = false;
                        }
                    }
                    else
                    {
                        previousMatches = false;
                    }
                    if (!previousMatches || !nextMatches)
                        break;
                }
                if (nextCount >= previousCount)
                {
                    color = nextColor;
                } else
                {
                    color = previousColor;
                }
            }


            // Forward walk. A ball joins the run when its colour matches the resolved colour and
            // it touches the previous accepted ball within precision, or overlaps it.
            for (var i = index + 1; i < Parent.Count; i++) {
                var item = Parent[i];
                if (ColorValidate(item.Color, color) && (item.Interval - currentItem.Interval - Path.BallInterval < 0 || Mathf.Abs(item.Interval - currentItem.Interval - Path.BallInterval) < precision)) {
                    explodeBalls.Add(item);
                    currentItem = item;
                }
                else {
                    
                    // The first ball that fails becomes the candidate next neighbour. It stays
                    // null if the run reaches the end of the line.
                    nextBall = Parent[i];
                    break;
                }
            }

            currentItem = this;
            // Backward walk with the same tests. Prepending keeps explodeBalls in line order.
            for (var i = index - 1; i >= 0; i--) {
                var item = Parent[i];
                if (ColorValidate(item.Color, color) && (currentItem.Interval - item.Interval - Path.BallInterval < 0 || Mathf.Abs(currentItem.Interval - item.Interval - Path.BallInterval) < precision)) {
                    explodeBalls.Insert(0, item);
                    currentItem = item;
                }
                else {
                    
                    previousBall = Parent[i];
                    break;
                }
            }

            // Below three balls nothing explodes. The neighbours are cleared, but explodeBalls is
            // still returned with the balls found.
            if (explodeBalls.Count < 3) {
                nextBall = null;
                previousBall = null;
            } else
            {
                BallShootMiscScript.UpdateIndex(Parent);
                List<BallShoot_BallViewModel> allTree = null;
                var inBombRange = BallShootMiscScript.InRangeOfBomb(explodeBalls);
                // Passes each result back into InRangeOfBomb until a pass returns as many balls as
                // it was given. allTree keeps the input of that final pass.
                do {
                    allTree = inBombRange;
                    inBombRange = BallShootMiscScript.InRangeOfBomb(inBombRange);
                } while (allTree.Count != inBombRange.Count);
                
                // The expanded set is sorted by IndexInLine so the result follows line order
                // again.
                explodeBalls = allTree.OrderBy(x => x.IndexInLine).ToList();


                // The old neighbour may have been swallowed by the bomb expansion. The scan
                // therefore restarts at its position and takes the first ball not in allTree. It
                // stays null if every later ball is included.
                if (nextBall != null)
                {
                    currentItem = nextBall;
                    nextBall = null;
                    for (var i = currentItem.IndexInLine; i < Parent.Count; i++)
                    {
                        if (!allTree.Contains(Parent[i]))
                        {
                            nextBall = Parent[i];
                            break;
                        }
                    }
                }

                // Same adjustment towards the start of the line for the previous neighbour.
                if (previousBall != null)
                {
                    currentItem = previousBall;
                    previousBall = null;
                    for (var i = currentItem.IndexInLine; i >= 0; i--)
                    {
                        if (!allTree.Contains(Parent[i]))
                        {
                            previousBall = Parent[i];
                            break;
                        }
                    }
                }

                
            }
        }

        /// <summary>
        /// Two colours match when they are equal or either one is -1. For example, (2,-1) and
        /// (-1,-1) match, and (1,2) does not.
        /// </summary>
        private bool ColorValidate(int color1, int color2)
        {
            return (color1 == color2 || color1 == -1 || color2 == -1);
        }

        /// <summary>
        /// Same wildcard rule as ColorValidate, applied to this ball's colour.
        /// </summary>
        public bool SameColorWith(int otherColor)
        {
            return (Color == otherColor || Color == -1 || otherColor == -1);
        }

        /// <summary>
        /// A null ball never matches. Otherwise the wildcard rule applies.
        /// </summary>
        public bool SameColorWith(BallShoot_BallViewModel other)
        {
            return (other != null && (Color == other.Color || Color == -1 || other.Color == -1));
        }

        /// <summary>
        /// Moves the view to the world point the path's reparameterisation gives for this ball's
        /// Interval. It does nothing for inactive balls or balls with no path.
        /// </summary>
        public void SetPos()
        {
            if (Active && Path != null)
            {
                View.transform.position = Path.Reparamater.GetPos(Interval);
            }
        }

    }
}
