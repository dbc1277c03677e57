/*
 * Applies a single GAui operation to every element of a list, in list order. The only query,
 * IsAnimating, stops at the first animating item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    public static class GAuiControllerExtension
    {
        public static void Reset(this List<GAui> list)
        {
            foreach (GAui item in list)
            {
                item.Reset();
            }
        }

        public static void MoveOut(this List<GAui> list)
        {
            foreach (GAui item in list)
            {
                item.MoveOut();
            }
        }

        /// <summary>
        /// Toggles only the component's enabled flag; the GameObject stays active.
        /// </summary>
        public static void Enable(this List<GAui> list, bool enable)
        {
            foreach (GAui item in list)
            {
                item.enabled = enable;
            }
        }
        public static void MoveIn(this List<GAui> list)
        {
            foreach (GAui item in list)
            {
                item.MoveIn();
            }
        }

        /// <summary>
        /// Returns true as soon as any item reports that it is animating. An empty list gives
        /// false.
        /// </summary>
        public static bool IsAnimating(this List<GAui> list)
        {
            bool animating = false;
            foreach (GAui item in list)
            {
                animating = item.IsAnimating();
                if (animating)
                {
                    break;
                }
            }
            return animating;
        }

    }
}
