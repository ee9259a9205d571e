/*
 * Puts a reward amount on a panel, turns on exactly one of the gold or gem icons according to
 * inGold, and animates the panel in; closeRewardPanel animates it out.
 */
using UnityEngine;

public class RewardPopup : MonoBehaviour {
	public PanelAnimationInfo panel;
	public UILabel valueLabel;
	public UISprite goldSprite, gemSprite;

	public void showReward(bool inGold, int value) {
		valueLabel.text = value.ToString();
		goldSprite.enabled = inGold;
		gemSprite.enabled = !inGold;
		panel.Animate(true);
	}

	public void closeRewardPanel() { panel.Animate(false); }
}
