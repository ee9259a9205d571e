/// <summary>
/// Serializable pair of run speed and acceleration values.
/// </summary>
[System.Serializable]
public class WalkingStatsSerializable {
	public float RUN_SPEED;
	public float ACCELERATION;
}
