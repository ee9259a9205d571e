// Stand-in for the NGUI UI kit: only the members the game's scripts use, written from their calls.
using UnityEngine;

public class UIWidget : MonoBehaviour { public Color color = Color.white; }
public class UISprite : UIWidget { public string spriteName; public float fillAmount = 1; }
public class UILabel : UIWidget { public string text; public Color effectColor; }
public class UITexture : UIWidget {}
public class UIButton : MonoBehaviour { public string normalSprite; }

// No frames of animation: a tween jumps to its end at once.
public class UITweener : MonoBehaviour {
	public float duration = 1;
	public float tweenFactor { get; private set; }
	public void PlayForward() { tweenFactor = 1; }
	public void PlayReverse() { tweenFactor = 0; }
	public void ResetToBeginning() { tweenFactor = 0; }
}

public class TweenAlpha : UITweener {
	public float from = 1, to = 1;
	public float value => Mathf.Lerp(from, to, tweenFactor);
}

// No translation is loaded, so a key reads as itself.
public static class Localization {
	public static string Get(string key) => key;
}
