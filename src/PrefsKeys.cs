/*
 * Builds PlayerPrefs keys and reads or writes saved values for items, spawn counts, level
 * progress, interactions and time challenges. Level keys take the form
 * LEVEL_<type>_<house>_<floor>_<value>. Id keys can take a level suffix, so the same id can be
 * saved per level or globally.
 */
using UnityEngine;

public static class PrefsKeys {
	public enum StuffType { Character, Hat, Collar, Glasses, Shoes }
	public enum LevelType { Map, House, Garden }
	public const string STARS = "STARS", RECORD = "RECORD", UNLOCKED = "UNLOCKED", PLAYED = "PLAYED";
	const string STUFF = "STUFF_", SPAWN = "SPAWN_COUNT_", SPAWN_EVENT = "SPAWN_EVENT_", LEVEL = "LEVEL_", TIME_CHALLENGES = "TIME_CHALLENGES_FINISHED";

	/// <summary>
	/// Uses the enum's name, so House, 1, 2 gives "House_1_2".
	/// </summary>
	internal static string levelName(LevelParams l) { return l.type + "_" + l.house + "_" + l.floor; }
	/// <summary>
	/// Example: prefix "SPAWN_COUNT_" and id "box" give "SPAWN_COUNT_box" with no level, or
	/// "SPAWN_COUNT_box_LEVEL_House_1_2" with House, 1, 2.
	/// </summary>
	internal static string idKey(string prefix, string id, LevelParams level) { return prefix + id + (level == null ? "" : "_" + LEVEL + levelName(level)); }

	// bit 1: bought, bit 2: equipped; the first character is bought and equipped when nothing is saved
	public static StuffParams getStuffParams(StuffType type, int number) {
		// Keys look like "STUFF_Hat_3"; the default 3 sets both bits for the first character.
		int v = PlayerPrefs.GetInt(STUFF + type + "_" + number, type == StuffType.Character && number == 0 ? 3 : 0);
		return new StuffParams(type, number, (v & 1) != 0, (v & 2) != 0);
	}
	public static void saveStuff(StuffParams p) {
		// Bought but not equipped saves 1, both saves 3.
		PlayerPrefs.SetInt(STUFF + p.type + "_" + p.number, (p.bought ? 1 : 0) | (p.equipped ? 2 : 0));
	}

	public static int getSpawnCount(string id, int def, LevelParams level = null) {
		return PlayerPrefs.GetInt(idKey(SPAWN, id, level), def);
	}
	public static int getSpawnEventCount(string id, int def, LevelParams level = null) {
		return PlayerPrefs.GetInt(idKey(SPAWN_EVENT, id, level), def);
	}
	public static void increaseSpawnCount(string id, int value, LevelParams level = null) {
		string k = idKey(SPAWN, id, level);
		// Adds value to the saved count, starting from 0 when unset.
		PlayerPrefs.SetInt(k, PlayerPrefs.GetInt(k, 0) + value);
	}
	public static void setSpawnEventCount(string id, int value, LevelParams level = null) {
		PlayerPrefs.SetInt(idKey(SPAWN_EVENT, id, level), value);
	}

	public static int getTimeChallengesFinished(int def) {
		return PlayerPrefs.GetInt(TIME_CHALLENGES, def);
	}

	public static int getLevelValue(LevelParams level, string valueName, int def) {
		// Example: the stars of House, 1, 2 are stored under "LEVEL_House_1_2_STARS".
		return PlayerPrefs.GetInt(LEVEL + levelName(level) + "_" + valueName, def);
	}
	public static void setLevelValue(LevelParams level, string valueName, int value) {
		PlayerPrefs.SetInt(LEVEL + levelName(level) + "_" + valueName, value);
	}
}
