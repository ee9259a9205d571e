/*
 * Fades a joystick in or out with its alpha tween and disables its EasyJoystick component while it
 * is faded out.
 */
using UnityEngine;

public class JoyStickAlphaTween : MonoBehaviour {
	public TweenAlpha tween;

	// forward = visible: alpha 0 to 1
	void Awake() {
		if (tween == null) tween = GetComponent<TweenAlpha>();
		tween.from = 0; tween.to = 1;
	}

	public void fade(bool fadeOut) {
		if (fadeOut) tween.PlayReverse(); else tween.PlayForward();
		GetComponent<EasyJoystick>().enabled = !fadeOut;
	}
}
