/// <summary>
/// Serializable pair of floats named for a boost's duration and speed multiplier.
/// </summary>
[System.Serializable]
public class BoostStatsSerializable {
	public float BOOST_DURATION;
	public float SPEED_MULTIPLIER;
}
