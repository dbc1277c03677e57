/*
 * Returns true as soon as any GUIAnim in the list is still animating; an empty list gives false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public static class ReactiveAnimScriptExtension
    {
        public static bool IsAnimating(this List<GUIAnim> list)
        {
            foreach (var item in list)
            {
                if(item.IsAnimating())
                    return true;
            }
            return false;
        }
    }
}
