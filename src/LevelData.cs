/// <summary>
/// Inspector entry tying a level's params to its scene, name, unlock requirement and gem price.
/// </summary>
[System.Serializable]
public class LevelData {
	public string displayName;
	public LevelParams level;
	public string sceneName;
	public LevelParams requiredLevel; // null: no requirement
	public int requiredStars;
	public int gemPrice;
}
