/*
 * Shows popup text with optional yes/no and ok button panels and an optional reward amount, and
 * tracks in isVisible whether the popup was last shown or hidden.
 */
using UnityEngine;

public class SocialPopupController : MonoBehaviour {
	public PanelAnimationInfo panel, yesNoPanel, okPanel;
	public UILabel text, rewardLabel;
	public UISprite goldSprite, gemSprite;

	public bool isVisible { get; private set; }

	public void showPopup(string text, bool yesNo, bool ok, int reward = 0, bool rewardInGold = true) {
		this.text.text = text;
		yesNoPanel.Animate(yesNo);
		okPanel.Animate(ok);
		// A reward of zero or less clears the amount and hides both icons.
		rewardLabel.text = reward > 0 ? reward.ToString() : "";
		goldSprite.enabled = reward > 0 && rewardInGold;
		gemSprite.enabled = reward > 0 && !rewardInGold;
		show(true);
	}

	public void hidePopup() { show(false); }

	void show(bool on) {
		isVisible = on;
		panel.Animate(on);
	}
}
