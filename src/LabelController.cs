/*
 * Writes the points, timer, gold, gems and counter texts into the HUD's UILabels. Labels that take
 * a color go through set, and the big label fades in when updated and fades out on request through
 * its tween.
 */
using UnityEngine;

public class LabelController : MonoBehaviour {
	public UILabel pointsLabel, smallLabel, mediumLabel, bigLabel, timerLabel, goldLabel, gemsLabel, counterLabel;
	public TweenAlpha bigLabelTween;

	public void updatePoints(int total) { pointsLabel.text = total.ToString(); }
	/// <summary>
	/// The small label shows the gain with a plus sign, so added 25 gives "+25".
	/// </summary>
	public void updatePoints(int total, int added) { updatePoints(total); smallLabel.text = "+" + added; }
	public void updateSmallLabel(string text, Color color) { set(smallLabel, text, color); }
	public void updateMediumLabel(string text, Color color) { set(mediumLabel, text, color); }
	public void updateBigLabel(string text, Color color) { set(bigLabel, text, color); bigLabelTween.PlayForward(); }
	public void fadeBigLabelOut() { bigLabelTween.PlayReverse(); }
	public void updateTimer(string text, Color color) { set(timerLabel, text, color); }
	/// <summary>
	/// Only the total is shown; added is not displayed.
	/// </summary>
	public void updateGold(int total, int added) { goldLabel.text = total.ToString(); }
	public void updateGems(int total, int added) { gemsLabel.text = total.ToString(); }
	public void setResources(int gold, int gems) { updateGold(gold, 0); updateGems(gems, 0); }
	public void showCounter(string text) { counterLabel.text = text; }

	void set(UILabel label, string text, Color color) { label.text = text; label.color = color; }
}
