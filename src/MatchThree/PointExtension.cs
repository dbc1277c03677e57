using UnityEngine;

namespace MatchThree
{
    public static class PointExtension
    {
        /// <summary>
        /// The rotation about z that turns the x axis toward to, seen from from: (1,0) gives 0,
        /// (0,1) gives 90 and (-1,0) gives 180 degrees. Equal points give 0.
        /// </summary>
        public static Vector3 GetEulerAngle(this Vector3 from, Vector3 to)
        {
            var direction = to - from;
            return new Vector3(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
        }
    }
}
