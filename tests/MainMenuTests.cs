/*
 * Drives the main menu through its message handlers and public methods, then checks the popups,
 * saved currency and console lines that result. Menu builds a reward popup and a social popup and
 * wires them into a new MainMenuController. It keeps both popups in fields so a test can inspect
 * them after the menu has acted. Prefs, the pending social reward and the Facebook answer set
 * before or between calls decide which branch the menu takes.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest {
	RewardPopup r;
	SocialPopupController s;

	MainMenuController Menu() {
		// W gives a bare widget its own GameObject with no setup, because only its text or enabled
		// flag is read later.
		T W<T>() where T : Component => new GameObject().AddComponent<T>();
		r = Make<RewardPopup>(p => { p.panel = Panel(); p.valueLabel = W<UILabel>(); p.goldSprite = W<UISprite>(); p.gemSprite = W<UISprite>(); });
		s = Make<SocialPopupController>(p => { p.panel = Panel(); p.yesNoPanel = Panel(); p.okPanel = Panel(); p.text = W<UILabel>(); p.rewardLabel = W<UILabel>(); p.goldSprite = W<UISprite>(); p.gemSprite = W<UISprite>(); });
		var m = Make<MainMenuController>(p => { p.rewardPopup = r; p.socialPopup = s; p.freeVersion = W<UILabel>(); });
		// One engine update runs before Menu returns, so the menu's start-up effects can be
		// asserted straight away.
		Engine.Update(0);
		return m;
	}

	[Fact]
	public void Start() {
		PlayerPrefs.SetInt(PrefsKeysMain.QUALITY_LEVEL, 2);
		PlayerPrefs.SetFloat(PrefsKeysMain.SOUND_VOLUME, .5f);
		InfoFeedback.Instance.add(new PopupInfo());
		// A pending reward of 7 with false is expected to show the reward popup with the gem
		// sprite and the value "7".
		SocialRewardController.setReward(false, 7);
		var m = Menu();
		// The queued PopupInfo is expected to be drained, leaving a count of 0.
		Assert.Equal((2, .5f, 0), (QualitySettings.GetQualityLevel(), SoundManager.Instance.volumeSFX, InfoFeedback.Instance.queue.Count));
		Assert.True(Shown(r.panel) && r.gemSprite.enabled && !r.goldSprite.enabled);
		Assert.Equal(("7", "more games"), (r.valueLabel.text, m.freeVersion.text));
		Assert.Contains("Local notifications cleared\nLocal notifications cancelled", Log);
	}

	[Fact]
	public void Scenes() {
		var m = Menu();
		m.gameObject.SendMessage("goToCatCustomization");
		Assert.Equal("CatCustomization", Application.loadedLevelName);
		m.gameObject.SendMessage("goToSettings");
		Assert.Equal("Settings", Application.loadedLevelName);
	}

	[Fact]
	public void ShareFacebook() {
		AnalyticsController.enableSocialReporting(true);
		// A reward of 40 on top of 10 saved gold gives the expected 50 after the first share.
		SocialRewardController.setReward(true, 40);
		PrefsKeysMain.addGold(10);
		var m = Menu();
		m.gameObject.SendMessage("shareFacebook");
		Assert.Contains("Facebook post: link " + GlobalURLs.FULL_GAME_LINK, Log);
		Assert.Contains("social facebook_ShareClickedFirst", Log);
		Assert.Contains("social facebook_ShareRewardedFirst", Log);
		Assert.Equal((50, "purchase success", "40"), (PrefsKeysMain.getGold(0), s.text.text, s.rewardLabel.text));
		Assert.True(Shown(s.panel) && s.goldSprite.enabled && !Shown(r.panel));
		Assert.DoesNotContain("Open URL", Log);
		// The reward has already been granted, so a second share opens the page URL and leaves
		// gold at 50.
		m.shareFacebook();
		Assert.EndsWith("Open URL: " + GlobalURLs.FACEBOOK_PAGE, Log.Trim());
		Assert.Equal(50, PrefsKeysMain.getGold(0));
	}

	[Fact]
	public void RewardOnceUnreported() {
		SocialRewardController.setReward(false, 3);
		// Each Menu call builds a fresh controller, yet the 3 gems are granted only once across
		// both shares.
		Menu().shareFacebook();
		Menu().shareFacebook();
		Assert.Equal(3, PrefsKeysMain.getGems(0));
		Assert.False(Shown(r.panel));
		// Splitting on one occurrence yields 2 pieces, so exactly one post was made.
		Assert.Equal(2, Log.Split("Facebook post").Length);
		Assert.Contains("Open URL: " + GlobalURLs.FACEBOOK_PAGE, Log);
		Assert.DoesNotContain("Analytics", Log);
	}

	[Fact]
	public void TwitterAndFull() {
		AnalyticsController.enableSocialReporting(true);
		var m = Menu();
		m.gameObject.SendMessage("shareTwitter");
		m.gameObject.SendMessage("buyFullTouch");
		foreach (var l in new[] { "social twitter_ClickedFirst", "Open URL: " + GlobalURLs.TWITTER_PAGE, "social buyfull_ClickedFirst", "Open URL: " + GlobalURLs.OTHER_GAMES_LINK_GP })
			Assert.Contains(l, Log);
	}

	[Fact]
	public void SocialFailures() {
		SocialRewardController.setReward(true, 40);
		var m = Menu();
		// FB.Next picks the outcome of the next share, so each call takes one failure branch.
		void Share(FB.Answer a) { FB.Next = a; m.shareFacebook(); }
		Share(FB.Answer.SignInDeclined);
		Assert.True(s.isVisible && !Shown(s.yesNoPanel) && Shown(s.okPanel) && s.text.text == "authorization failed");
		Share(FB.Answer.PostCancelled);
		Assert.True(Shown(s.yesNoPanel) && !Shown(s.okPanel) && s.text.text == "post not send");
		Share(FB.Answer.PostFailed);
		// A failed post shows the same ok-panel text as a declined sign-in, with no reward text.
		Assert.True(Shown(s.panel) && Shown(s.okPanel) && !Shown(s.yesNoPanel) && s.text.text == "authorization failed" && s.rewardLabel.text == "");
		Assert.DoesNotContain("Facebook post", Log);
	}
}
