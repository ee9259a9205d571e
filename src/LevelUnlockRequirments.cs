/// <summary>
/// Holds the level whose stars unlock another, the stars needed and the gem price.
/// </summary>
public class LevelUnlockRequirments {
	public LevelParams level;
	public int stars;
	public int gems;

	public LevelUnlockRequirments(LevelParams level, int stars, int gems) {
		this.level = level;
		this.stars = stars;
		this.gems = gems;
	}
}
