/*
 * Saves a completion flag for each interaction id as 1 or 0 under INTERACTION_ keys, either
 * globally or per level through PrefsKeys.idKey.
 */
using UnityEngine;

public static class PrefsKeysInteractions {
	const string INTERACTION = "INTERACTION_";

	public static bool getInteractionFinished(string id, LevelParams level = null) {
		return PlayerPrefs.GetInt(PrefsKeys.idKey(INTERACTION, id, level), 0) == 1;
	}
	public static void setInteractionFinished(string id, bool finished, LevelParams level = null) {
		PlayerPrefs.SetInt(PrefsKeys.idKey(INTERACTION, id, level), finished ? 1 : 0);
	}
}
