/*
 * Shows a panel by playing its tween forward and hides it by playing it in reverse, by default
 * also switching every child collider to match.
 */
using UnityEngine;

public class PanelAnimationInfo : MonoBehaviour {
	public UITweener tween;

	void Awake() {
		if (tween == null) tween = GetComponent<UITweener>();
	}

	public void Animate(bool show) { Animate(show, true); }

	public void Animate(bool show, bool changeColliders) {
		if (show) tween.PlayForward(); else tween.PlayReverse();
		if (changeColliders) enableCollider(show);
	}

	public void enableCollider(bool on) {
		foreach (Collider c in GetComponentsInChildren<Collider>()) c.enabled = on;
	}
}
