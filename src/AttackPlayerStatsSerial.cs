/// <summary>
/// Serializable holder for one force value, editable as a nested inspector field.
/// </summary>
[System.Serializable]
public class AttackPlayerStatsSerial {
	public float force;
}
