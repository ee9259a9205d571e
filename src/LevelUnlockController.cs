/// <summary>
/// Marks a level as unlocked in prefs and reports the purchase under its display name, or under its
/// key name when it has no level data.
/// </summary>
public static class LevelUnlockController {
	public static void unlockLevel(int gemCost, LevelParams level) {
		PrefsKeys.setLevelValue(level, PrefsKeys.UNLOCKED, 1);
		LevelData d = Levels.Instance.getLevelData(level);
		AnalyticsController.reportBuy(AnalyticsController.level_tag, d != null ? d.displayName : PrefsKeys.levelName(level));
	}
}
