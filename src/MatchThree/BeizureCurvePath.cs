using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// The track of one spawner's chain. ControlPoints are in the path's local space and make
    /// cubic Bezier segments (P0, C, C, P1, C, C, P2 ...); a count other than 3n+1 (n &gt;= 1) is
    /// joined as a polyline. InitPath samples the track in world space into Reparamater, so an
    /// Interval of 0..1 is that fraction of its length from the spawner to the hole. BallInterval
    /// is the fraction one ball (BallSize world units) takes up, and at a speed scale of 1 a ball
    /// runs the whole track in TotalMoveTime seconds. GunPos marks where the gunner stands for this
    /// map, BgSprites are its background images and SpawnerAnim the spawner's animation.
    /// </summary>
    public class BeizureCurvePath : MonoBehaviour
    {
        public List<Vector3> ControlPoints = new List<Vector3>();
        public int SamplesPerSegment = 24;
        public float BallSize = 0.6f;
        public float TotalMoveTime = 60f;
        public GameObject GunPos;
        public List<TextAsset> BgSprites = new List<TextAsset>();
        public Spine.Unity.SkeletonAnimation SpawnerAnim;
        /// <summary>
        /// Optional marker that StartIntroduce runs along the track once, in IntroduceTime seconds.
        /// </summary>
        public Transform IntroduceMarker;
        public float IntroduceTime = 0.5f;

        /// <summary>
        /// GetPos2 looks positions up in steps of this fraction of the length.
        /// </summary>
        private const float SplitInterval = 1f / 1024f;

        [NonSerialized] private ReparamaterizedPath _reparamater;
        [NonSerialized] private List<Vector3> _localSamples;
        [NonSerialized] private float _ballInterval;
        [NonSerialized] private Vector3 _builtPosition;
        [NonSerialized] private Vector3 _builtScale;
        [NonSerialized] private Vector3 _builtEuler;

        public ReparamaterizedPath Reparamater
        {
            get
            {
                if (_reparamater == null) InitPath();
                return _reparamater;
            }
        }

        public float BallInterval
        {
            get
            {
                if (_reparamater == null) InitPath();
                return _ballInterval;
            }
        }

        /// <summary>
        /// Builds the world-space track. With onlyWhenMoved (the default, called for every ball
        /// step) it is rebuilt only when it was never built or the path has moved, turned or scaled
        /// since, as when a new map slides in; false rebuilds it from the control points.
        /// </summary>
        public void InitPath(bool onlyWhenMoved = true)
        {
            var t = transform;
            if (onlyWhenMoved && _reparamater != null && _builtPosition == t.position && _builtScale == t.lossyScale && _builtEuler == t.eulerAngles)
            {
                return;
            }
            if (!onlyWhenMoved || _localSamples == null)
            {
                _localSamples = SampleControlPoints();
            }
            var world = new List<Vector3>(_localSamples.Count);
            foreach (var p in _localSamples)
            {
                world.Add(t.TransformPoint(p));
            }
            var path = new ReparamaterizedPath();
            path.Init(world);
            path.Split(SplitInterval);
            _builtPosition = t.position;
            _builtScale = t.lossyScale;
            _builtEuler = t.eulerAngles;
            _ballInterval = path.Length > 0f ? BallSize / path.Length : 1f;
            _reparamater = path;
        }

        public void StartIntroduce()
        {
            if (IntroduceMarker != null && gameObject.activeInHierarchy)
            {
                StartCoroutine(IEIntroduce());
            }
        }

        private IEnumerator IEIntroduce()
        {
            IntroduceMarker.gameObject.SetActive(true);
            var time = Mathf.Max(IntroduceTime, 0.01f);
            for (var t = 0f; t < time; t += Time.deltaTime)
            {
                IntroduceMarker.position = Reparamater.GetPos(t / time);
                yield return null;
            }
            IntroduceMarker.position = Reparamater.GetPos(1f);
            IntroduceMarker.gameObject.SetActive(false);
        }

        private List<Vector3> SampleControlPoints()
        {
            var points = new List<Vector3>();
            var n = ControlPoints == null ? 0 : ControlPoints.Count;
            if (n < 2)
            {
                Debug.LogError(name + ": a path needs at least two control points");
                var p = n == 1 ? ControlPoints[0] : Vector3.zero;
                points.Add(p);
                points.Add(p + new Vector3(0.001f, 0f, 0f));
                return points;
            }
            if (n < 4 || (n - 1) % 3 != 0)
            {
                points.AddRange(ControlPoints);
                return points;
            }
            var samples = Mathf.Max(SamplesPerSegment, 1);
            points.Add(ControlPoints[0]);
            for (var s = 0; s + 3 < n; s += 3)
            {
                for (var i = 1; i <= samples; i++)
                {
                    points.Add(Bezier(ControlPoints[s], ControlPoints[s + 1], ControlPoints[s + 2], ControlPoints[s + 3], i * 1f / samples));
                }
            }
            return points;
        }

        private static Vector3 Bezier(Vector3 p0, Vector3 c0, Vector3 c1, Vector3 p1, float t)
        {
            var u = 1f - t;
            return p0 * (u * u * u) + c0 * (3f * u * u * t) + c1 * (3f * u * t * t) + p1 * (t * t * t);
        }
    }
}
