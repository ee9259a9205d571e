using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine and reads what the stand-ins write to standard output.
public abstract class SceneTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest() {
		SocialRewardController.grantCurrentReward();
		InfoFeedback.Instance.init();
		FB.IsLoggedIn = false;
		FB.Next = FB.Answer.Done;
		SoundManager.Instance = new SoundManager();
		Engine.Reset();
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
		Engine.Reset();
	}

	protected string Log => output.ToString();

	// Builds an object as a scene does: fields set first, then activated (Awake).
	protected static T Make<T>(Action<T> setup = null, string name = null, Component parent = null) where T : Component {
		GameObject go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent.transform;
		T component = go.AddComponent<T>();
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	protected static PanelAnimationInfo Panel(string name = "panel") => Make<PanelAnimationInfo>(p => p.tween = p.gameObject.AddComponent<UITweener>(), name);

	// Gives each empty panel, label and sprite field of a screen its own widget, as the Inspector would.
	protected static void Fill(object o) {
		foreach (var f in o.GetType().GetFields())
			if (f.GetValue(o) == null) f.SetValue(o, f.FieldType.Name switch { "PanelAnimationInfo" => Panel(), "UILabel" => Make<UILabel>(), "UISprite" => Make<UISprite>(), _ => (Component)null });
	}

	protected static bool Shown(PanelAnimationInfo panel) => panel.tween.tweenFactor == 1f;
}
