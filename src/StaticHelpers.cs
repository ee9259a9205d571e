using UnityEngine;

public static class StaticHelpers {
	public static void SendCustomMessage(GameObject target, string method, object arg) {
		if (target != null) target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}

	// a scene singleton: the component on the object of that name, both made when missing
	public static T findOrCreate<T>(string name) where T : Component {
		GameObject go = GameObject.Find(name);
		if (go == null) go = new GameObject(name);
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	public static void Log(string text) {
		Debug.Log(text);
	}
}
