/*
 * Singleton registry of LevelData that lasts across scene loads. It reads each level's saved
 * progress from prefs, works out unlock requirements, and loads a level's scene after marking it
 * as played and active. Level lookups are a linear search by LevelParams equality.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MonoBehaviour {
	static Levels instance;
	public List<LevelData> levels = new List<LevelData>();
	/// <summary>
	/// Map 0, 0 is the active level until loadLevel sets another.
	/// </summary>
	LevelParams activeLevel = new LevelParams(PrefsKeys.LevelType.Map, 0, 0);
	bool timeChallenge;

	public static Levels Instance {
		get {
			if (instance == null) {
				instance = StaticHelpers.findOrCreate<Levels>("Levels");
				// Kept across loads so activeLevel and timeChallenge are still set inside the
				// loaded scene.
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public LevelPrefs getLevelPrefs(LevelParams level) {
		LevelPrefs p = new LevelPrefs();
		p.stars = PrefsKeys.getLevelValue(level, PrefsKeys.STARS, 0);
		p.record = PrefsKeys.getLevelValue(level, PrefsKeys.RECORD, 0);
		p.played = PrefsKeys.getLevelValue(level, PrefsKeys.PLAYED, 0) == 1;
		LevelUnlockRequirments req;
		// Unlocked when the flag is saved, when the level has no requirement, or when the required
		// level has enough stars, e.g. 3 stars against 2 needed. The short-circuit means req is
		// only read when a requirement exists.
		p.unlocked = PrefsKeys.getLevelValue(level, PrefsKeys.UNLOCKED, 0) == 1 || !findUnlockRequirements(level, out req)
			|| PrefsKeys.getLevelValue(req.level, PrefsKeys.STARS, 0) >= req.stars;
		return p;
	}

	// false (and the level itself as req.level) when the level has no requirement
	public bool findUnlockRequirements(LevelParams level, out LevelUnlockRequirments req) {
		LevelData d = getLevelData(level);
		if (d == null || d.requiredLevel == null) {
			req = new LevelUnlockRequirments(level, 0, 0);
			return false;
		}
		req = new LevelUnlockRequirments(d.requiredLevel, d.requiredStars, d.gemPrice);
		return true;
	}

	public LevelData getLevelData(LevelParams level) {
		foreach (LevelData d in levels) if (object.Equals(level, d.level)) return d;
		return null;
	}

	public void loadLevel(LevelParams level, bool throughLoadingScreen, bool timeChallenge) {
		activeLevel = level;
		this.timeChallenge = timeChallenge;
		PrefsKeys.setLevelValue(level, PrefsKeys.PLAYED, 1);
		PrefsKeysMain.increaseLevelsLoaded();
		LevelData d = getLevelData(level);
		string levelName = d != null ? d.displayName : PrefsKeys.levelName(level);
		AnalyticsController.reportLevelLaunched(levelName);
		if (timeChallenge) AnalyticsController.reportTimeChallenge(levelName, false);
		// Without the loading screen the level needs LevelData to supply its scene name.
		Application.LoadLevel(throughLoadingScreen ? SceneManager.loading : d.sceneName);
	}

	public LevelParams getActiveLevel() { return activeLevel; }
}
