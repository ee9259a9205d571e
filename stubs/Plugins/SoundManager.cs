// Stand-in for the sound-manager plug-in: a group's clip is named after it, each play is one log line.
using System;
using UnityEngine;

public enum SoundDuckingSetting { DoNotDuck }

public class SoundManager {
	public static SoundManager Instance = new SoundManager();
	public float volumeSFX = 1, pitchSFX = 1;

	public static AudioClip LoadFromGroup(string group) => new AudioClip { name = group };

	public static void PlaySFX(AudioSource source, AudioClip clip, bool loop, float delay, float volume, float pitch, Action callback, SoundDuckingSetting ducking, float duckVolume, float duckPitch) {
		source.clip = clip;
		source.loop = loop;
		// float.MaxValue stands for the current SFX volume or pitch.
		source.volume = volume == float.MaxValue ? GetVolumeSFX() : volume;
		source.pitch = pitch == float.MaxValue ? GetPitchSFX() : pitch;
		source.Play();
		if (callback != null) callback();
	}

	public static void PlayCappedSFX(AudioClip clip, string cappedID, float volume, float pitch, Vector3 position = default) {
		PlayCappedSFX(clip.name, cappedID, volume, pitch, position);
	}

	public static void PlayCappedSFX(string clipName, string cappedID, float volume, float pitch, Vector3 position = default) {
		Debug.Log("Sound: " + clipName + " capped " + cappedID + " volume " + volume + " pitch " + pitch);
	}

	public static float GetVolumeSFX() => Instance.volumeSFX;
	public static float GetPitchSFX() => Instance.pitchSFX;
}
