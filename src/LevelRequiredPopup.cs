/*
 * Shows a popup with a message and remembers the level it is about.
 */
using UnityEngine;

public class LevelRequiredPopup : MonoBehaviour {
	public PanelAnimationInfo panel;
	public UILabel text;
	public LevelParams level;

	public void showPopup(string text, LevelParams level) {
		this.text.text = text;
		this.level = level;
		panel.Animate(true);
	}

	public void closePopup() { panel.Animate(false); }
}
