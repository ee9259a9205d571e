/*
 * Keeps player progress, currency and rating-prompt state in PlayerPrefs under fixed keys, with
 * one getter and one writer per value. Counters change only through add, which reads the stored
 * int and writes back the sum. Each getter takes the value to return when its key was never
 * written.
 */
using UnityEngine;

public static class PrefsKeysMain {
	public const string GEMS = "GEMS", GOLD = "GOLD", QUALITY_LEVEL = "QUALITY_LEVEL", SOUND_VOLUME = "SOUND_VOLUME";
	const string TOTAL_GEMS = "TOTAL_GEMS_COLLECTED", LEVELS_LOADED = "LEVELS_LOADED", TIME_PLAYED = "TOTAL_TIME_PLAYED",
		RATER_YES = "RATER_YES_CLICKED", RATER_ASKED = "RATER_ASKED_COUNT", RATER_ASKED_AT = "RATER_ASKED_AT_SCENE_COUNT";

	/// <summary>
	/// A missing key counts as 0, so add(GOLD, 25) writes 25 when nothing is stored and 65 when 40
	/// is stored; a negative n lowers the value.
	/// </summary>
	static void add(string key, int n) { PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + n); }

	public static int getGems(int def) { return PlayerPrefs.GetInt(GEMS, def); }
	public static void addGems(int n) { add(GEMS, n); }
	public static int getGold(int def) { return PlayerPrefs.GetInt(GOLD, def); }
	public static void addGold(int n) { add(GOLD, n); }
	public static int getTotalGemsCollected(int def) { return PlayerPrefs.GetInt(TOTAL_GEMS, def); }
	public static void addTotalGemsCollected(int n) { add(TOTAL_GEMS, n); }
	public static int getLevelsLoaded(int def) { return PlayerPrefs.GetInt(LEVELS_LOADED, def); }
	public static void increaseLevelsLoaded() { add(LEVELS_LOADED, 1); }
	public static float getTotalTimePlayed(float def) { return PlayerPrefs.GetFloat(TIME_PLAYED, def); }

	/// <summary>
	/// Only a stored 1 reads as true; a missing key or any other number reads as false.
	/// </summary>
	public static bool getRaterYesWasClicked() { return PlayerPrefs.GetInt(RATER_YES, 0) == 1; }
	public static void setRaterYesWasClicked(bool clicked) { PlayerPrefs.SetInt(RATER_YES, clicked ? 1 : 0); }
	public static int getRaterAskedCount(int def) { return PlayerPrefs.GetInt(RATER_ASKED, def); }
	public static void increaseRaterAskedCount(int n) { add(RATER_ASKED, n); }
	public static int getRaterWasAskedAtSceneCount(int def) { return PlayerPrefs.GetInt(RATER_ASKED_AT, def); }
	public static void setRaterWasAskedAtSceneCount(int count) { PlayerPrefs.SetInt(RATER_ASKED_AT, count); }
}
