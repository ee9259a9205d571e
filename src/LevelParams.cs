/// <summary>
/// Identifies a level by type, house and floor; equality compares all three and the hash mixes
/// them, e.g. House (1), 2, 3 gives (1*31+2)*31+3 = 1026.
/// </summary>
[System.Serializable]
public class LevelParams {
	public PrefsKeys.LevelType type;
	public int house;
	public int floor;

	public LevelParams() {}
	public LevelParams(PrefsKeys.LevelType type, int house, int floor) {
		this.type = type;
		this.house = house;
		this.floor = floor;
	}
	public override bool Equals(object o) {
		LevelParams l = o as LevelParams;
		return l != null && l.type == type && l.house == house && l.floor == floor;
	}
	public override int GetHashCode() { return ((int)type * 31 + house) * 31 + floor; }
}
