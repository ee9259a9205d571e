using UnityEngine;

public static class StaticHelpers {
	public static void SendCustomMessage(GameObject target, string method, object arg) {
		if (target != null) target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}

	public static void Log(string text) {
		Debug.Log(text);
	}
}
