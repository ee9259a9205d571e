/*
 * Plays a random clip from an AnimationSoundSerialized and scales its volume by the global SFX
 * volume. The overloads differ only in where it plays: on a given AudioSource, on a GameObject's
 * own source, or once at a world position. The source and GameObject paths go through
 * SoundManager, which also scales the pitch by the global SFX pitch. A null sound, or one with no
 * clips, plays nothing.
 */
using UnityEngine;

public static class CharacterSounds {
	public static void playCustomSound(AnimationSoundSerialized sound, AudioSource source) { play(sound, source, null, false); }
	public static void playCustomSoundLoop(AnimationSoundSerialized sound, AudioSource source) { play(sound, source, null, true); }
	public static void playCustomSound(AnimationSoundSerialized sound, GameObject go) { play(sound, null, go, false); }
	public static void playCustomSoundLoop(AnimationSoundSerialized sound, GameObject go) { play(sound, null, go, true); }

	public static void playCustomSound(AnimationSoundSerialized sound, Vector3 position) {
		AudioClip clip = pick(sound);
		if (clip != null) AudioSource.PlayClipAtPoint(clip, position, sound.volume * SoundManager.GetVolumeSFX());
	}

	static AudioClip pick(AnimationSoundSerialized sound) {
		if (sound == null || sound.clips == null || sound.clips.Length == 0) return null;
		// Random.Range with ints excludes the maximum, so the index always falls between 0 and
		// Length - 1.
		return sound.clips[Random.Range(0, sound.clips.Length)];
	}

	// source, or go's own AudioSource (added if missing)
	static void play(AnimationSoundSerialized sound, AudioSource source, GameObject go, bool loop) {
		AudioClip clip = pick(sound);
		if (clip == null) return;
		if (source == null) {
			source = go.GetComponent<AudioSource>();
			if (source == null) source = go.AddComponent<AudioSource>();
		}
		SoundManager.PlaySFX(source, clip, loop, 0, sound.volume * SoundManager.GetVolumeSFX(), sound.pitch * SoundManager.GetPitchSFX(), null, SoundDuckingSetting.DoNotDuck, 0, 1f);
	}
}
