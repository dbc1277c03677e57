// Stand-in for spine-unity: SkeletonAnimation holds the name of the animation it plays (nothing is drawn).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName { get; set; }
    }
}
