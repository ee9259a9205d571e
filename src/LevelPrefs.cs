/// <summary>
/// Plain snapshot of a level's saved stars, unlock flag, played flag and record.
/// </summary>
public class LevelPrefs {
	public int stars;
	public bool unlocked;
	public bool played;
	public int record;
}
