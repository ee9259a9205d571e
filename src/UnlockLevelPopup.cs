/*
 * Fills the locked-level popup with the gem price from the level's unlock requirements and a
 * localized message naming the required level and star count, then animates it in.
 */
using UnityEngine;

public class UnlockLevelPopup : MonoBehaviour {
	public PanelAnimationInfo panel;
	public UILabel text, price;
	public LevelParams level;
	public int gemPrice;

	// the buy button calls ChooseLevelController.buyCurrentLevel(gemPrice, level)
	public void showLockedDoorPopup(LevelParams level, LevelParams requiredLevel, int stars) {
		LevelData d = Levels.Instance.getLevelData(requiredLevel);
		LevelUnlockRequirments req;
		Levels.Instance.findUnlockRequirements(level, out req);
		this.level = level;
		gemPrice = req.gems;
		price.text = gemPrice.ToString();
		// A required level without data gives an empty name here rather than failing.
		text.text = Localization.Get("complete level") + " " + (d != null ? d.displayName : "") + " " + Localization.Get("with") + " " + stars + " " + Localization.Get("stars");
		panel.Animate(true);
	}

	public void hideLockedDoorPopup() { panel.Animate(false); }
}
