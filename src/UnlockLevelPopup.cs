using UnityEngine;

public class UnlockLevelPopup : MonoBehaviour {
	public PanelAnimationInfo panel;
	public UILabel text;

	public void showLockedDoorPopup(LevelParams level, LevelParams requiredLevel, int stars) {
		text.text = Localization.Get("complete level") + " " + Levels.Instance.getLevelData(requiredLevel)?.displayName + " " + Localization.Get("with") + " " + stars + " " + Localization.Get("stars");
		panel.Animate(true);
	}

	public void hideLockedDoorPopup() { panel.Animate(false); }
}
