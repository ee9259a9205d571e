/*
 * Plays one configured sound, once or looped, through an audio source or attached to this
 * GameObject when there is none; Start can play it at once or after playDelay seconds. stopSound
 * cancels a pending delayed play and stops the source, or destroys this GameObject when there is
 * no source.
 */
using UnityEngine;

/// <summary>
/// if audioSource is not null, make sure to assign it to transform
/// </summary>
public class PlaySimpleSound : MonoBehaviour {
	public AudioSource audioSource_;
	public bool playLoop;
	public bool playOnStart = true;
	public AnimationSoundSerialized sound;
	public float playDelay;
	
	void Start() {
		if (audioSource_ == null) {
				audioSource_ = audio;
		}
		if (playOnStart) {
			// A delay of zero or less plays right away; a positive one schedules playSound by
			// name, which stopSound can cancel.
			if (playDelay <= 0) {
				playSound();
			} else {
				Invoke("playSound", playDelay);
			}
		}
	}
	
	public void playSound() {
		if (sound!=null) {
			
			if (audioSource_!=null) {
				if (playLoop) {
					CharacterSounds.playCustomSoundLoop(sound, audioSource_);
				} else {
					CharacterSounds.playCustomSound(sound, audioSource_);
				}
			} else {
				if (playLoop) {
					CharacterSounds.playCustomSoundLoop(sound, gameObject);
				} else {
					CharacterSounds.playCustomSound(sound, gameObject);
				}
			}
		}
	}
	
	public void stopSound() {
		CancelInvoke();
		if (audioSource_!=null) {
			audioSource_.Stop();
		} else {
			Destroy(gameObject);
		}
	}
}
