/*
 * Shows one of several replayer panels by index and hides them all; on showing, animate is passed
 * as the collider-switch flag.
 */
using UnityEngine;

public class EveryplayReplayer : MonoBehaviour {
	public PanelAnimationInfo[] positions;

	// returns whether the screen is portrait
	public bool showReplayerInPosition(int position, bool animate) {
		positions[position].Animate(true, animate);
		return Screen.height > Screen.width;
	}

	public void hideReplayer() {
		foreach (PanelAnimationInfo p in positions) p.Animate(false);
	}
}
