using UnityEngine;

public class PointsOnCollision : ChunkSoundOnCollision {
	public LayerMask instantPointsMask, conditionalPointsMask;
	public float minVelocityToConditionalPoints;
	public Color color;
	public int PointsForMess;
	public AnimationSoundSerialized crashSound;
	public string displayName;
}
