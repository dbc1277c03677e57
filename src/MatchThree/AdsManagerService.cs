using UniRx;
using UnityEngine;
using UnityEngine.Advertisements;
using uFrame.Kernel;

namespace MatchThree
{
    /// <summary>
    /// Shows the game's ads through Unity Ads. A ShowVideoAdsRequest plays a rewarded video and is
    /// answered with VideoAdsClosedEvent when it was watched to the end, or VideoAdsSkipEvent when
    /// it was skipped, failed or no ad was ready. Interstitials are shown without an answer.
    /// VideoAdsShowFlag is set by the game root view while a video is asked for, so coming back
    /// from the video does not also show an interstitial.
    /// </summary>
    public class AdsManagerService : SystemServiceMonoBehavior
    {
        public static AdsManagerService Instance;

        public string VideoPlacement = "rewardedVideo";
        public string InterstitialPlacement = "video";
        public bool VideoAdsShowFlag;

        private void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<ShowVideoAdsRequest>().Subscribe(ShowVideoAdsRequestHandler);
        }

        public virtual void ShowVideoAdsRequestHandler(ShowVideoAdsRequest data)
        {
            if (!Advertisement.IsReady())
            {
                Publish(new VideoAdsSkipEvent());
                return;
            }
            Advertisement.Show(VideoPlacement, new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        Publish(new VideoAdsClosedEvent());
                    }
                    else
                    {
                        Publish(new VideoAdsSkipEvent());
                    }
                }
            });
        }

        /// <summary>
        /// Shows an interstitial when the service exists and an ad is ready; otherwise nothing.
        /// </summary>
        public static void ShowInterstitial()
        {
            if (Instance == null || !Advertisement.IsReady()) return;
            Advertisement.Show(Instance.InterstitialPlacement, null);
        }
    }
}
