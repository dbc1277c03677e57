/*
 * Derives two timer displays from the elapsed TimeCount and the limit nLimit; both return 0 unless
 * the level is time-limited with a positive limit.
 */
using uFrame.MVVM;
namespace MatchThree
{
	public class GameRootBaseViewModel : GameRootBaseViewModelBase
	{
		public UniRx.CompositeDisposable GameStartDisposables = new UniRx.CompositeDisposable();
		public GameRootBaseViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
				base(aggregator) {
		}
		/// <summary>
		/// Fraction of time left, clamped to 0..1: nLimit 60 and TimeCount 15 give 1 - 0.25 = 0.75,
		/// while TimeCount 90 gives -0.5, which is clamped to 0. The nLimit &gt; 0 test keeps the
		/// division from running with zero.
		/// </summary>
		public override float ComputeTimeProgressFillAmount()
		{
			if (this.LimitType == MatchThree.LimitType.Time && nLimit > 0)
				return UnityEngine.Mathf.Clamp(1 - (TimeCount / nLimit), 0, 1);
			else
				return 0;
		}

		/// <summary>
		/// Rounded seconds left: nLimit 60 and TimeCount 15.4 give 44.6, which rounds to 45. There
		/// is no clamp here, so TimeCount 75 yields -15.
		/// </summary>
		public override int ComputeSeconds()
		{
			if (this.LimitType == MatchThree.LimitType.Time && nLimit > 0)
				return UnityEngine.Mathf.RoundToInt(nLimit - TimeCount);

			return 0;
		}
	}
}
