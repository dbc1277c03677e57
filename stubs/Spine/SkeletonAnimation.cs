// Stand-in for spine-unity: SkeletonAnimation holds the name of the animation it plays (nothing is drawn).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName { get; set; }
    }
}

// Imported by the game but nothing in it is used.
namespace Spine { public static class SpineRuntimePlaceholder { } }
