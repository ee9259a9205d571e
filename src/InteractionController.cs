using UnityEngine;

public class InteractionController : MonoBehaviour {
	static InteractionController instance;
	public static InteractionController Instance { get {
		if (instance == null) {
			GameObject go = GameObject.Find("InteractionController");
			if (go == null) go = new GameObject("InteractionController");
			instance = go.GetComponent<InteractionController>();
			if (instance == null) instance = go.AddComponent<InteractionController>();
		}
		return instance;
	} }
	public enum InteractionType { door, eat, push, scratch }
	public GameGUIController guiController;
}
