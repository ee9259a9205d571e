/// <summary>
/// A serializable record of one item: its type and number, and whether it was bought and equipped.
/// </summary>
[System.Serializable]
public class StuffParams {
	public PrefsKeys.StuffType type;
	public int number;
	public bool bought;
	public bool equipped;

	public StuffParams() {}
	public StuffParams(PrefsKeys.StuffType type, int number, bool bought, bool equipped) {
		this.type = type;
		this.number = number;
		this.bought = bought;
		this.equipped = equipped;
	}
}
