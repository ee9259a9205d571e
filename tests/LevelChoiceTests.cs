/*
 * Tests the level-selection screen: button states from saved progress, unlocking by stars or gems,
 * opening the shop when gems run short, the time-challenge chain and level start. Build registers
 * four house levels, A to D, each requiring the one before with 3 stars and priced at 5 gems, then
 * creates the unlock and requirement popups and a ChooseLevelController. A collider on the shop
 * button shows whether the screen is taking input. Btn creates the button for one level with three
 * unlit stars; prefs set before Engine.Update decide what it shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelChoiceTests : SceneTest {
	/// <summary>
	/// Sprite name the tests expect on a button whose level is open.
	/// </summary>
	const string U = "cat_sim_levels_circle_glow_half_blue";
	static LevelParams L(int h) => new LevelParams(PrefsKeys.LevelType.House, h, 1);
	LevelParams a = L(1), b = L(2), c = L(3), d = L(4);
	ChooseLevelController s;
	UnlockLevelPopup up;
	LevelRequiredPopup rp;
	PanelAnimationInfo bg;
	BoxCollider col;

	static LevelData D(string n, LevelParams l, LevelParams r) => new LevelData { displayName = n, level = l, sceneName = n, requiredLevel = r, requiredStars = 3, gemPrice = 5 };
	static LevelPrefs P(LevelParams l) => Levels.Instance.getLevelPrefs(l);
	static string On(UISprite[] x) => string.Concat(x.Select(y => y.enabled ? 1 : 0));

	void Build() {
		Make<Levels>(l => l.levels = new() { D("A", a, null), D("B", b, a), D("C", c, b), D("D", d, c) }, "Levels");
		up = Make<UnlockLevelPopup>(Fill);
		rp = Make<LevelRequiredPopup>(Fill);
		s = Make<ChooseLevelController>(x => {
			x.unlockLevelPopup = up; x.levelRequiredPopup = rp;
			x.inAppController = Make<InAppGUIController>(i => i.panel = Panel());
			x.currentLevelTexture = Make<UITexture>();
			Fill(x);
		});
		bg = s.backgroundAnimation;
		// The collider is disabled while a popup or the shop covers the screen and re-enabled when
		// it closes.
		col = s.shopButtonAnimation.gameObject.AddComponent<BoxCollider>();
	}

	ChooseLevelData Btn(LevelParams l) {
		var st = Make<UIWidget>();
		// Star1 to Star3 start disabled, so lit stars show the saved count.
		for (int i = 1; i < 4; i++) Make<UISprite>(x => x.enabled = false, "Star" + i, st);
		return Make<ChooseLevelData>(x => {
			x.level = l; x.stars = st.transform; x.greyColor = Color.gray; x.pulseAnimation = new AnimationClip();
			x.buttonSprite = Make<UISprite>(y => y.gameObject.AddComponent<UIButton>());
			x.houseNumber = Make<UILabel>(); x.levelIcon = Make<UISprite>(y => y.spriteName = "i");
		});
	}

	[Fact] public void Button() {
		Build(); PrefsKeys.setLevelValue(a, PrefsKeys.STARS, 2);
		var x = Btn(a); var y = Btn(b); Engine.Update(0);
		// Two saved stars light the first two of three.
		Assert.Equal("110", On(x.stars.GetComponentsInChildren<UISprite>()));
		Assert.Equal(U, x.buttonSprite.GetComponent<UIButton>().normalSprite);
		// A has no requirement, so it is open and its button pulses.
		Assert.Equal("pulse", x.buttonSprite.GetComponent<Animation>().playing);
		// B is locked because A has only 2 of the 3 required stars. Its icon gets the "_g" suffix
		// and a grey outline.
		Assert.Equal("i_g", y.levelIcon.spriteName);
		Assert.Equal(Color.gray, y.houseNumber.effectColor);
	}

	[Fact] public void Unlock() {
		Build(); PrefsKeys.setLevelValue(a, PrefsKeys.STARS, 3);
		PrefsKeys.setLevelValue(b, PrefsKeys.PLAYED, 1); PrefsKeys.setLevelValue(d, PrefsKeys.UNLOCKED, 1);
		var x = Btn(b); var y = Btn(c); var z = Btn(d); Engine.Update(0);
		Assert.Equal(U, x.buttonSprite.spriteName);
		// A played level is open but does not pulse.
		Assert.Null(x.buttonSprite.GetComponent<Animation>());
		Assert.Equal("i_g", y.levelIcon.spriteName);
		// C stays locked because B has no stars, while D is open through its saved UNLOCKED flag
		// despite its requirement.
		Assert.Equal(U, z.buttonSprite.spriteName);
	}

	[Fact] public void Choose() {
		Build(); s.chooseLevel(b);
		// Choosing a locked level opens the unlock popup over the background and blocks the shop
		// button.
		Assert.True(Shown(up.panel) && Shown(bg) && !col.enabled);
		Assert.Equal(("complete level A with 3 stars", "5", ""), (up.text.text, up.price.text, Application.loadedLevelName));
		PrefsKeysMain.addGems(5); s.buyCurrentLevel(up.gemPrice, up.level);
		// Exactly the 5-gem price is spent, leaving 0.
		Assert.True(P(b).unlocked && PrefsKeysMain.getGems(0) == 0);
		up.showLockedDoorPopup(a, L(9), 1);
		Assert.Equal("complete level  with 1 stars", up.text.text);
		s.chooseLevel(a);
		Assert.Equal("Loading", Application.loadedLevelName);
		// Choosing an open level loads the Loading scene and marks the level as played.
		Assert.True(P(a).played);
	}

	[Fact] public void Buy() {
		Build(); PrefsKeysMain.addGems(7);
		s.buyCurrentLevel(5, b);
		Assert.True(P(b).unlocked);
		// Only 2 gems remain against a price of 5, so C stays locked.
		s.buyCurrentLevel(5, c);
		Assert.False(Shown(s.inAppController.panel)); Engine.Update(0);
		// The shop panel appears only after the next update, and the shop button is blocked.
		Assert.True(Shown(s.inAppController.panel) && !col.enabled);
		s.closeShop();
		// Closing the shop without enough gems leaves C locked.
		Assert.False(P(c).unlocked || Shown(s.inAppController.panel));
		s.buyCurrentLevel(5, c); PrefsKeysMain.addGems(4); s.closeShop();
		Assert.Equal(1, PrefsKeysMain.getGems(0));
		// With 2 + 4 = 6 gems, closing the shop completes the pending purchase of C, leaving 1 gem
		// and re-enabling the button.
		Assert.True(P(c).unlocked && col.enabled);
	}

	[Fact] public void Close() {
		Build(); s.chooseLevel(b); s.closeUnlockLevelPopup();
		Assert.False(Shown(up.panel) || Shown(bg));
		Assert.True(Shown(s.streetAnimation) && col.enabled);
		s.chooseLevel(b); s.closeLevelInfo();
		Assert.False(s.currentLevelTexture.enabled || Shown(bg) || !col.enabled);
	}

	[Fact] public void Start() {
		Build(); PrefsKeysAnalytics.SetGameflowReportingEnabled(true);
		s.startSelectedLevel(a);
		Assert.DoesNotContain("reportTC", Log);
		s.startSelectedLevelWithTimeChallenge(b);
		// Only the time-challenge start sends the report, naming the level and marking it
		// unfinished.
		Assert.Contains("reportTC: B finished: False", Log);
		Assert.Equal(b, Levels.Instance.getActiveLevel());
		Assert.Equal("Loading", Application.loadedLevelName);
		s.startStreetLevel();
		// The street level is Map 0 0, not a house.
		Assert.Equal(new LevelParams(PrefsKeys.LevelType.Map, 0, 0), Levels.Instance.getActiveLevel());
		s.backToCatCustomization();
		Assert.Equal("CatCustomization", Application.loadedLevelName);
	}

	[Fact] public void TimeChallenge() {
		Build(); s.getTimeChallengeForThisLevel(a);
		// For A, which has no requirement, the popup names A itself.
		Assert.Equal("complete previous time challenge A. \nwould you like to go there", rp.text.text);
		Assert.True(Shown(rp.panel));
		s.hidePreviousTimeChallengePopup();
		Assert.False(Shown(rp.panel));
	}

	[Fact] public void TimeChallengeChain() {
		Build(); s.getTimeChallengeForThisLevel(d);
		// Walking back from D stops at the earliest level without 3 stars: A at first, then B once
		// A has 3.
		Assert.Equal(a, rp.level);
		PrefsKeys.setLevelValue(a, PrefsKeys.STARS, 3); s.getTimeChallengeForThisLevel(d);
		Assert.Equal(b, rp.level);
		Assert.Contains(" B.", rp.text.text);
	}

	[Fact] public void Info() {
		var i = Make<ChooseLevelInfo>(x => { x.stars = new[] { Make<UISprite>(y => y.enabled = false), Make<UISprite>(), Make<UISprite>() }; x.record = Make<UILabel>(); });
		i.setLevelData(1, 250, a);
		// One star lights only the first sprite. The second and third are expected off even though
		// they start enabled.
		Assert.Equal("100", On(i.stars));
		Assert.Equal("your score: 250", i.record.text);
	}
}
