/*
 * Shows or hides its popup panel through PanelAnimationInfo.
 */
using UnityEngine;

public class InAppGUIController : MonoBehaviour {
	public PanelAnimationInfo panel;

	public void showPopup(bool show) { panel.Animate(show); }
}
