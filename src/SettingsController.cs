/*
 * Applies the saved quality level and sound-effect volume, touching each setting only when its key
 * exists, so without saved prefs the current values stay.
 */
using UnityEngine;

public static class SettingsController {
	public static void applySettingsFromPrefs() {
		if (PlayerPrefs.HasKey(PrefsKeysMain.QUALITY_LEVEL)) QualitySettings.SetQualityLevel(PlayerPrefs.GetInt(PrefsKeysMain.QUALITY_LEVEL, 0));
		if (PlayerPrefs.HasKey(PrefsKeysMain.SOUND_VOLUME)) SoundManager.Instance.volumeSFX = PlayerPrefs.GetFloat(PrefsKeysMain.SOUND_VOLUME, 1);
	}
}
