/*
 * Drives the main menu scene. Start applies saved settings, resets time scale and registers this
 * object for social callbacks. When a pending social reward exists, it shows the reward and makes
 * the Facebook button post a screenshot instead of opening the page. The post result returns
 * through the SocialControllerInterface methods, and success grants the stored reward. The other
 * public methods are button handlers that report analytics and load scenes or open links.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour, SocialControllerInterface {
	
	public RewardPopup rewardPopup;
	
	public SocialPopupController socialPopup;
	
	public UILabel freeVersion;
	
	private bool rewardFBShare; //if MM was started from FB share popup

	/// <summary>
	/// Set together with rewardFBShare in Start; postSuccess reads its amount and type, so a
	/// successful post is expected only after Start stored a reward.
	/// </summary>
	private SocialRewardController.socialRewardData reward;
	
	void Start () {
		SettingsController.applySettingsFromPrefs();
		
		// Sets normal game speed for this scene, whatever value an earlier scene left.
		Time.timeScale = 1f;
		InfoFeedback.Instance.init();
		
		SocialControllerPro.Instance.setReceiver(this);
		
		SocialRewardController.socialRewardData myReward = SocialRewardController.getReward();
		if (myReward!=null) {
			rewardPopup.showReward(myReward.RewardInGold, myReward.RewardValue);
			reward = myReward;
			rewardFBShare = true;
		}
		
		freeVersion.text = Localization.Get("more games");
		
		NotificationController.Instance.StartState();
	}

	public void goToCatCustomization() {
		Application.LoadLevel (SceneManager.catCustomization);
	}

	public void goToSettings() {
		Application.LoadLevel(SceneManager.settings);
	}
	
	private void showFBReward (bool rewardInGold, int rewardValue) {
		// Shows the popup only when ConnectionChecker reports a connection, and that check may
		// block on web requests.
		if (!ConnectionChecker.isConnectedToInternet()) {
			return;
		}
		rewardPopup.showReward(rewardInGold, rewardValue);
	}

	public void shareFacebook(){
        AnalyticsController.reportFacebookClicked(Application.loadedLevelName);
		//share
		if (rewardFBShare) {
            AnalyticsController.reportFacebookShareClicked(Application.loadedLevelName);
			// With a pending reward, the post goes through SocialControllerPro and its outcome
			// arrives in postSuccess, postCanceled or postFailed.
			SocialControllerPro.Instance.postFBScreenShot(
			Localization.Get(GlobalURLs.FULL_GAME_LINK),
            Localization.Get("facebook title"),
			Localization.Get("facebook description"),
			GlobalURLs.PROMO_SCREEN_LINK,
			false);
		} else {
        	Application.OpenURL(Localization.Get(GlobalURLs.FACEBOOK_PAGE));
		}
	}
	
	public void shareTwitter() {
        AnalyticsController.reportTwitterClicked(Application.loadedLevelName);
        Application.OpenURL(Localization.Get(GlobalURLs.TWITTER_PAGE));
    }

    public void openEveryplay() {
	}
	
	public void buyFullTouch() {
        AnalyticsController.reportBuyFullClicked(Application.loadedLevelName);
        // Opens the other-games store link while reporting the tap as a buy-full click.
        Application.OpenURL(GlobalURLs.getOtherGamesLinkWithPlatform());
    }
	
	/*
	 * SocialControllerInterface implementation
	 */
	
	
	public void authorizationFailed() {
		Debug.Log("MainMenu, authorizationFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true, 0, true);
	}
	
	/// <summary>
	/// Grants the reward, closes the panel and clears rewardFBShare, so later Facebook taps open
	/// the page instead of posting again.
	/// </summary>
	public void postSuccess() {
		AnalyticsController.reportFacebookShareRewarded(Application.loadedLevelName);
		AnalyticsController.reportFacebookShareSuccess(Application.loadedLevelName);
		Debug.Log("MainMenu, postSuccess()");
		socialPopup.showPopup(Localization.Get("purchase success")
			, false, true, reward.RewardValue, reward.RewardInGold);
		SocialRewardController.grantCurrentReward();
		rewardPopup.closeRewardPanel();
		rewardFBShare = false;
	}
	
	public void postCanceled() {
		Debug.Log("MainMenu, postCanceled()");
		// Cancel and failure leave rewardFBShare set, so the user can try posting again.
		socialPopup.showPopup(Localization.Get("post not send"), true, false, 0, true);
	}
	
	public void postFailed() {
		Debug.Log("MainMenu, postFailed()");
		socialPopup.showPopup(Localization.Get("authorization failed"), false, true, 0, true);		
	}
}
