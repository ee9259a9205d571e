/*
 * Calls saved-state helpers directly and checks what they store or print. These include character
 * and stuff prefs, analytics gating, pref reads, rater timing, connectivity, level unlocking and
 * applied settings. Results are read back through the PlayerPrefs getters, or by counting lines in
 * the captured console output with N.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using T = PrefsKeys.StuffType;

public class SavedTests : SceneTest {
	/// <summary>
	/// Counts matches by splitting: "a x b x" split on "x" gives 3 pieces, so 2.
	/// </summary>
	static int N(string log, string s) => log.Split(s).Length - 1;
	static LevelParams L(int h, int f) => new LevelParams(PrefsKeys.LevelType.House, h, f);

	[Fact]
	public void Stuff() {
		var c = Enumerable.Range(0, 2).Select(i => new CharacterData { stats = new WalkingStatsSerializable { RUN_SPEED = 10 } }).ToList();
		Make<MainCharacters>(x => x.characters = c);
		// Creating the component is expected to reset each saved RUN_SPEED of 10 to 8.
		Assert.All(c, x => Assert.Equal(8f, x.stats.RUN_SPEED));
		var m = MainCharacters.Instance;
		m.characters = c;
		PrefsKeys.saveStuff(new StuffParams(T.Character, 1, true, true));
		PrefsKeys.saveStuff(new StuffParams(T.Hat, 0, true, false));
		m.loadDataFromPrefs();
		Assert.True(c[1].prefsParams.bought && c[1].prefsParams.equipped && c[0].prefsParams.bought);
		c[0].prefsParams.bought = false;
		m.saveCharacters();
		Assert.False(PrefsKeys.getStuffParams(T.Character, 0).bought);
		// Indexes 2 and -1 here, hat 1 of a one-hat list and shoe 0 of an empty list are all out
		// of range. Each of these four calls is expected to print one "Error: " line.
		m.loadCharacterFromPrefs(2);
		m.saveCharacterPrefs(-1);
		var h = new List<StuffData> { new StuffData() };
		var k = new List<StuffData> { new StuffData() };
		var s = StuffSingleton.Instance;
		s.hats = h; s.collars = k; s.shoes = new(); s.glasses = new();
		s.loadDataFromPrefs();
		Assert.True(h[0].prefsParams.bought && !k[0].prefsParams.bought);
		k[0].prefsParams.equipped = true;
		s.saveAllStuff();
		Assert.True(PrefsKeys.getStuffParams(T.Collar, 0).equipped && !PrefsKeys.getStuffParams(T.Hat, 0).equipped);
		s.loadStuffFromPrefs(1, h, T.Hat);
		s.saveStuffPrefs(0, T.Shoes);
		Assert.Equal(4, N(Log, "Error: "));
		// The failing calls must leave the character list unchanged.
		Assert.Equal(2, c.Count);
	}

	[Fact]
	public void Analytics() {
		AnalyticsController.reportTwitterClicked("M");
		AnalyticsController.reportStarsAchieved("l", 2, 0);
		AnalyticsController.reportLevelLaunched("l");
		// Until social reporting is enabled, no report prints anything.
		Assert.DoesNotContain("Analytics event", Log);
		AnalyticsController.enableSocialReporting(true);
		AnalyticsController.reportTwitterClicked("M");
		AnalyticsController.reportTwitterClicked("M");
		Assert.Equal(1, N(Log, "social twitter_ClickedFirst M 1"));
		// The "First" event is printed once, while "Total" is printed on every click.
		Assert.Equal(2, N(Log, "social twitter_ClickedTotal M 1"));
		AnalyticsController.reportScore("l", 50001, "c", false);
		AnalyticsController.reportScore("l", 50000, "c", false);
		// A score of 50001 is dropped, while 50000 is reported.
		Assert.DoesNotContain("50001", Log);
		Assert.Contains("score l c 50000", Log);
	}

	[Fact]
	public void Unreadable() {
		AnalyticsController.enableSocialReporting(true);
		PlayerPrefs.SetString("analytics_socialReportingEnabled", "junk!");
		// A stored value that does not parse reads back as false.
		Assert.False(PrefsKeysAnalytics.GetSocialReportingEnabled());
		PlayerPrefs.SetString("k", "12:34");
		Assert.Equal(7, SimpleCrypt.GetInt("k", 7));
	}

	[Fact]
	public void Rater() {
		bool Ask(int n) {
			for (int i = 0; i < n; i++) Levels.Instance.loadLevel(new LevelParams(), true, false);
			return RaterController.shouldAskForRater(true, 1);
		}
		// Twelve loads are not enough, and the thirteenth makes the rater due.
		Assert.False(Ask(12));
		Assert.True(Ask(1));
		Assert.False(RaterController.shouldAskForRater(false, 3) || RaterController.shouldAskForRater(true, 0));
		RaterController.raterYesClicked();
		Assert.Contains("Open URL: market://details?id=com.example.pigsimulator", Log);
		// After a yes click, the rater is not asked again.
		Assert.False(Ask(0));
		PlayerPrefs.DeleteAll();
		Assert.True(Ask(13));
		RaterController.saveRaterDisplayed();
		// After the rater has been shown, 60 more loads stay quiet and the 61st asks again.
		Assert.False(Ask(60));
		Assert.True(Ask(1));
		RaterController.saveRaterDisplayed();
		Assert.False(Ask(61));
	}

	[Fact]
	public void Connection() {
		Assert.True(ConnectionChecker.isConnectedToInternet());
		iPhoneSettings.internetReachability = iPhoneNetworkReachability.NotReachable;
		Assert.True(ConnectionChecker.isConnectedToInternet());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(ConnectionChecker.isConnectedToInternet());
	}

	[Fact]
	public void LevelRules() {
		// Level b needs 2 stars on a, and level d needs 3 stars.
		LevelParams a = L(1, 11), b = L(11, 1), d = L(2, 0);
		var lv = Make<Levels>(x => x.levels = new() {
			new LevelData { level = b, requiredLevel = a, requiredStars = 2, sceneName = "B" },
			new LevelData { level = d, requiredLevel = a, requiredStars = 3, displayName = "D" } }, "Levels");
		PrefsKeys.setLevelValue(a, PrefsKeys.STARS, 1);
		// Level a is not in the list, yet it reads as unlocked.
		Assert.True(Levels.Instance.getLevelPrefs(a).unlocked);
		Assert.False(lv.getLevelPrefs(b).unlocked);
		PrefsKeys.setLevelValue(a, PrefsKeys.STARS, 2);
		Assert.True(lv.getLevelPrefs(b).unlocked);
		Assert.False(lv.getLevelPrefs(d).unlocked);
		Assert.Equal((2, 0, 0), (lv.getLevelPrefs(a).stars, lv.getLevelPrefs(a).record, lv.getLevelPrefs(b).stars));
		// A bought unlock opens d without stars and reports its display name.
		LevelUnlockController.unlockLevel(5, d);
		Assert.True(lv.getLevelPrefs(d).unlocked);
		Assert.Contains("Analytics event: buyItem level D 1", Log);
		// A new LevelParams equal in value to b marks b as played and makes it the active level.
		lv.loadLevel(L(11, 1), false, false);
		Assert.True(lv.getLevelPrefs(b).played && !lv.getLevelPrefs(a).played);
		Assert.Equal((1, "B", b), (PrefsKeysMain.getLevelsLoaded(0), Application.loadedLevelName, lv.getActiveLevel()));
	}

	[Fact]
	public void Settings() {
		QualitySettings.SetQualityLevel(2);
		SettingsController.applySettingsFromPrefs();
		// Quality stays at 2, and with no saved volume the SFX volume becomes 1.
		Assert.Equal((2, 1f), (QualitySettings.GetQualityLevel(), SoundManager.Instance.volumeSFX));
	}
}
