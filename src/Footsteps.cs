/*
 * Plays a footstep sound from the sound group that matches the configured ground type, either
 * through an audio source or as a capped effect at the object's position. Start caches the
 * transform and falls back to the object's own audio source, so playFootstepSound expects Start to
 * have run.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour {
	
	public enum GroundType {
		Floor,
		Grass,
		Ground
	}
	
	public GroundType groundType;
	
	private Transform _transform;

	
	public bool useAudioSource;
	public AudioSource audioSource_;
	public float volume = 1f;
	
	private void Start() {
		_transform = transform;
		
		if (audioSource_==null) {
			audioSource_ = audio;
		}
	}
	
	public void playFootstepSound() {
		// Floor is the default group; only Grass and Ground replace it.
		string groupId = GAMESounds.footstepsFloorGroup;
		if (groundType == GroundType.Grass) {
			groupId = GAMESounds.footstepsGrassGroup;
		} else if (groundType == GroundType.Ground) {
			groupId = GAMESounds.footstepsGroundGroup;
		}
		// The assigned source is used only when useAudioSource is also set; otherwise the sound
		// plays capped under CAPPED_ID at the SFX volume times volume.
		if ((audioSource_!=null)&&useAudioSource) {
			SoundManager.PlaySFX(audioSource_, SoundManager.LoadFromGroup(groupId), false, 0, volume, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0, 1f);
		} else {
			SoundManager.PlayCappedSFX(SoundManager.LoadFromGroup(groupId), GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX() * volume, SoundManager.GetPitchSFX(),
				_transform.position);
		}
	}
}
