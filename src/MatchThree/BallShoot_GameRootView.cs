/*
 * Decides what follows a win or a loss in the ball-shooting game: which popup, which ad and which
 * analytics event. Bind ties the root's game state to the gunner's IsPlaying flag. It also
 * subscribes to the game-end event, both video-ad events and the root's offer-ads respond command.
 * On an endless-mode loss with an offer still pending, an offer popup opens and a five-second
 * countdown starts. A player answer or the end of the countdown both reach BS_OfferAdsRespond,
 * which either requests a video ad or finalizes the board and shows game over. Focus and pause
 * callbacks show interstitials or pause play.
 */
namespace MatchThree
{
	using System;
	using UniRx;
	using System.Collections;
	using UnityEngine;
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using uFrame.Kernel;
	using UnityEngine.Analytics;
	using System.Collections.Generic;
	using UnityEngine.Advertisements;

	public class BallShoot_GameRootView : BallShoot_GameRootViewBase {
		public ReactiveToggleBindingComponent PauseReactive;

		private BallShoot_GameRootViewModel viewModel
		{
			get { return BallShoot_GameRoot; }
		}

		/// <summary>
		/// Handle to the running offer countdown, disposed before a new countdown starts and
		/// whenever a respond arrives, so an earlier countdown stops before it sends its own "no"
		/// answer.
		/// </summary>
		private IDisposable _offerAdsCountDown;

		/// <summary>
		/// Spawns one pooled countdown text per second from seconds down to 1, then a final "0",
		/// and answers the offer with false; for 5 that shows 5, 4, 3, 2, 1 and then 0 after about
		/// five seconds.
		/// </summary>
		IEnumerator IEOfferAdsCountDown(int seconds)
		{
			while (seconds > 0)
			{
				var txtCountDown=AdvancedPoolManager.Instance.SpawnText("CountDown",seconds.ToString(),Vector3.zero,false);
				seconds--;
				yield return new WaitForSeconds(1f);
			}

			AdvancedPoolManager.Instance.SpawnText("CountDown","0",Vector3.zero,false);
			ExecuteBS_OfferAdsRespond(false);
		}

		protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
		}

		public override void Bind() {
			base.Bind();
			this.OnEvent<GameEndEvent>().Subscribe(OnGameEndEvent);
			ViewBindings.BindProperty(
				this,
				GameRootBase.StateProperty,
				state =>
				{
					if (BallShoot_GameRoot.GameBoard.Gunner!=null)
					{
						BallShoot_GameRoot.GameBoard.Gunner.IsPlaying = state == GameState.Play;
					}
				},
				true);

			// After a video ad closes, the player gets a retry in place of the game-over flow.
			this.OnEvent<VideoAdsClosedEvent>().Subscribe(_ =>
			{
				PopupManager.Instance.ClosePopup();
				BallShoot_GameRoot.ExecuteBS_GiveAnRetry();
			});

			// A skipped ad ends the game the same way as declining the offer: the board finalizes
			// first, and only after IOFinalizeGame emits do the interstitial, the lose event and
			// the game-over popup follow.
			this.OnEvent<VideoAdsSkipEvent>().Subscribe(data =>
			{
				PopupManager.Instance.ClosePopup();
				(BallShoot_GameRoot.Board as BallShoot_GameBoardViewModel).IOFinalizeGame().Subscribe(_ =>
				{
					AdsManagerService.ShowInterstitial();
					
					// The level is reported one-based, so LevelId 0 is sent as level 1.
					Analytics.CustomEvent("game_lose_level", new Dictionary<string, object>
					{
						{"level", BallShoot_GameRoot.LevelId + 1}
					});
					PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe().AddTo(MainMenuService.SceneDisposables);
				});
			});


			// All offer answers pass through here: any countdown stops, the offer popup closes and
			// VideoAdsShowFlag is cleared. A true answer sets the flag again before requesting the
			// video, so OnApplicationFocus skips its interstitial; false runs the same lose
			// sequence as a skipped ad.
			BallShoot_GameRoot.BS_OfferAdsRespond.Subscribe(data =>
			{
				if (_offerAdsCountDown!=null)
				{
					_offerAdsCountDown.Dispose();
				}
				PopupManager.Instance.ClosePopup();
				AdsManagerService.Instance.VideoAdsShowFlag = false; 
				if (data.Argument)
				{
					AdsManagerService.Instance.VideoAdsShowFlag = true;
					Publish(new ShowVideoAdsRequest());
				}
				else
				{
					PopupManager.Instance.ClosePopup();
					(BallShoot_GameRoot.Board as BallShoot_GameBoardViewModel).IOFinalizeGame().Subscribe(_ =>
					{
						AdsManagerService.ShowInterstitial();
						
						Analytics.CustomEvent("game_lose_level", new Dictionary<string, object>
						{
							{"level", BallShoot_GameRoot.LevelId + 1}
						});
						PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe().AddTo(MainMenuService.SceneDisposables);
					});
				}
			});
		}

		/// <summary>
		/// Gameplay subscriptions are cleared first, so gameplay observables stop before the
		/// end-of-game popups run; endless mode chains the bonus or the ad offer, other modes only
		/// show a win or game-over popup.
		/// </summary>
		private void OnGameEndEvent(GameEndEvent data)
		{
			BaseGameService.GamePlayDisposables.Clear();
			if (viewModel.PlayMode == GamePlayMode.Endless)
			{
				if (data.Win)
				{
					// The win popup is given the board's bonus coroutine; once the popup's
					// observable emits, the result is saved with zeros and the next level starts
					// after a one-second delay.
					PopupManager.Instance.ShowPopup(PopupEnum.Win,BallShoot_GameRoot.GameBoard.IEDoBonus())
						.Subscribe(_=> {								
							BallShootGameService.Instance.SaveForGameEnd(0, 0);
							LeanTween.delayedCall(1f,ExecuteGameRoot_PlayNext);
						}).AddTo(MainMenuService.SceneDisposables);
				}
				else if (BallShoot_GameRoot.OfferAds)
				{
					// The offer is used up here, so a later loss takes the final else branch and
					// ends without a second offer.
					BallShoot_GameRoot.OfferAds = false;
					if (_offerAdsCountDown!=null)
					{
						_offerAdsCountDown.Dispose();
					}
					// The offer popup appears only when remote settings allow video ads and an ad
					// is ready; otherwise the offer is declined at once.
					if (RemoteSettingsHandler.remoteSettingsHandler.display_video_ads && Advertisement.IsReady())
					{
						Analytics.CustomEvent("show_popup_watch_video");
						PopupManager.Instance.ShowPopup(PopupEnum.OfferExtraLife)
							.Subscribe(_ =>
							{
								// The countdown starts once the offer popup's observable emits,
								// giving the player five seconds before the offer is declined
								// automatically.
								_offerAdsCountDown=Observable.FromCoroutine(()=>IEOfferAdsCountDown(5)).Subscribe();

							}).AddTo(MainMenuService.SceneDisposables);
					}
					else
					{
						ExecuteBS_OfferAdsRespond(false);
					}
				}
				else
				{
					BallShoot_GameRoot.ExecuteBS_OfferAdsRespond(false);
				}
			}
			else
			{
				if (data.Win)
				{
					PopupManager.Instance.ShowPopup(PopupEnum.Win).Subscribe().AddTo(MainMenuService.SceneDisposables);
				}
				else
				{
					// Losses outside endless mode log the lose event and show game over directly,
					// with no ad offer or interstitial.
					UnityEngine.Analytics.Analytics.CustomEvent("game_lose_level", new Dictionary<string, object>
					{
						{"level", BallShoot_GameRoot.LevelId + 1}
					});
					PopupManager.Instance.ShowPopup(PopupEnum.GameOver).Subscribe().AddTo(MainMenuService.SceneDisposables);
				}
			}
		}

		public void Test1()
		{
			// Debug helper whose interval log is added to GamePlayDisposables, so Test2 or the
			// game-end handler clearing that collection stops it.
			Observable.Interval(TimeSpan.FromMilliseconds(500)).Subscribe(_ => Debug.Log("WTF")).AddTo(BaseGameService.GamePlayDisposables);
		}

		public void Test2()
		{
			BaseGameService.GamePlayDisposables.Clear();
		}

		private void OnApplicationFocus(bool hasFocus)
		{
			// Returning to the app shows an interstitial unless VideoAdsShowFlag marks a requested
			// video ad.
			if (hasFocus && AdsManagerService.Instance!=null && !AdsManagerService.Instance.VideoAdsShowFlag)
			{
				AdsManagerService.ShowInterstitial();	
			}
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			// Pauses only while a game is in Play state on the play screen with no popup open, so
			// backgrounding from menus or popups leaves the state as it is.
			if (BallShoot_GameRoot!=null)
			{
				if (BallShoot_GameRoot.State == GameState.Play)
				{
					if (MainMenuService.Instance!=null && MainMenuService.Instance.MainMenuRoot.CurrentScreenType==typeof(PlayScreenViewModel))
					{
						if (PopupManager.Instance.CurrentPopup==PopupEnum.None)
						{
							ExecuteGameRoot_Pause();
						}
					}
				}
			}
		}

		public void TestCreateSpecialBall()
		{
			viewModel.HintCount = 5;
			viewModel.ExecuteBS_TimerBallCheck();
		}

		/// <summary>
		/// Pause counts as busy while the PauseReactive toggle component reports itself busy.
		/// </summary>
		protected override bool CalculateOnPauseBusy() {
			return PauseReactive.IsBusy();
		}
	}
}
