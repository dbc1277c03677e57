using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Holds the tuning values that may be changed remotely. BallShootGameService copies the five
    /// numbers on its first level start, and BallShoot_GameRootView reads display_video_ads when
    /// a life is lost. The values start as the game's own defaults, so without a remote update the
    /// game plays as tuned in BallShootGameService.
    /// </summary>
    public class RemoteSettingsHandler : MonoBehaviour
    {
        private static RemoteSettingsHandler _remoteSettingsHandler;

        /// <summary>
        /// The handler in the scene; when the scene has none, one is created on first use.
        /// </summary>
        public static RemoteSettingsHandler remoteSettingsHandler
        {
            get
            {
                if (_remoteSettingsHandler == null)
                {
                    _remoteSettingsHandler = new GameObject("RemoteSettingsHandler").AddComponent<RemoteSettingsHandler>();
                }
                return _remoteSettingsHandler;
            }
        }

        public float base_speed = 1f;
        public float slow_time = 3f;
        public float firing_speed = 1f;
        public float speed_increment = 0.05f;
        public float target_score_increment = 0.1f;
        public bool display_video_ads = true;

        private void Awake()
        {
            _remoteSettingsHandler = this;
        }
    }
}
