/*
 * Declares the video-ad request and event types: three empty base classes and one empty subclass
 * of each, so they carry no data and only their type distinguishes them.
 */
namespace MatchThree
{
    using UnityEngine;
    using UnityEngine;
    using UnityEngine.Advertisements;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    public class ShowVideoAdsRequestBase {
    }
    public class VideoAdsClosedEventBase {
    }
    public class VideoAdsSkipEventBase {
    }

	public class ShowVideoAdsRequest : ShowVideoAdsRequestBase
	{
    }
	public class VideoAdsClosedEvent : VideoAdsClosedEventBase
	{
    }
	public class VideoAdsSkipEvent : VideoAdsSkipEventBase
	{
    }
}
