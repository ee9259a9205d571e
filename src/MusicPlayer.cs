/*
 * Starts and stops the attached audio source; setting testPlayMusic makes the next Update enable
 * the source and restart playback once.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {
	
	public bool testPlayMusic;

	public void playMusic() {
		audio.Play();
	}
	
	public void stopMusic() {
		audio.Stop();
	}
	
	void Update() {
		if (testPlayMusic) {
			audio.enabled = true;
			audio.Stop();
			audio.Play();
			testPlayMusic = false;
		}
	}
}
