/*
 * Plays a material-specific sound on collision, scaled by impact speed, with a volume floor of
 * 0.15 and at most one sound per timeBetweenSounds seconds.
 */
using UnityEngine;
using Valvador.Common;

public class ChunkSoundOnCollision : MonoBehaviour {

	public Points.materialType soundOnCollision;
	public float maxVolumeSpeed = 5;
	public float timeBetweenSounds = 1;
	
	private float last_time;
	
	
	protected virtual void OnCollisionEnter(Collision col) {
		if(GameState.Instance.initializedScene) {
			float sqrMagnitude = col.relativeVelocity.sqrMagnitude;

			// If the sqrMagnitude of the velocity is greater then the max set volume speed then 
			// always set the volume to 1
			if(sqrMagnitude > maxVolumeSpeed)
				sqrMagnitude = maxVolumeSpeed;
			
			// Volume is the squared relative speed over maxVolumeSpeed: with the default 5, a
			// speed of 2 gives 4 / 5 = 0.8.
			tryToPlaySound(sqrMagnitude / maxVolumeSpeed);
		}
	}
	
	public void playSound(float vol) {
        SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(soundOnCollision.ToString()), Points.soundCappedID, SoundManager.GetVolumeSFX() * vol, SoundManager.GetPitchSFX(), transform.position);
        last_time = Time.time;
    }
	
	protected void tryToPlaySound(float vol) {
		if(vol < 0.15f)
			vol = 0.15f;

		
			// Calling playSound directly also resets last_time.
			if(Time.time > last_time + timeBetweenSounds) {
				last_time = Time.time;
				playSound(vol);
			}
		}
}
