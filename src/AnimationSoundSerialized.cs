/*
 * Holds the clips, volume and pitch that CharacterSounds picks from and scales.
 */
using UnityEngine;

[System.Serializable]
public class AnimationSoundSerialized {
	public AudioClip[] clips;
	public float volume = 1;
	public float pitch = 1;
}
