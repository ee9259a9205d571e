using UnityEngine;

public class PointsOnCollision : ChunkSoundOnCollision {
	public LayerMask instantPointsMask, conditionalPointsMask;
	public float minVelocityToConditionalPoints;
	public Color color;
	public int PointsForMess;
	public AnimationSoundSerialized crashSound;
	public string displayName;
	
	private bool scored;
	
	// The material sound plays as for any chunk; the prop scores once when hit by a body on one of its masks.
	protected override void OnCollisionEnter(Collision col) {
		base.OnCollisionEnter(col);
		if(!GameState.Instance.initializedScene || scored)
			return;
		int colLayer = 1 << col.gameObject.layer;
		if((colLayer & instantPointsMask.value) != 0 || ((colLayer & conditionalPointsMask.value) != 0 && col.relativeVelocity.sqrMagnitude >= minVelocityToConditionalPoints * minVelocityToConditionalPoints)) {
			scored = true;
			PointController.Instance.addPoints(PointsForMess);
			InteractionController.Instance.guiController.showSinglePoints(PointsForMess, displayName, color);
			CharacterSounds.playCustomSound(crashSound, gameObject);
		}
	}
}
