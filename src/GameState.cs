using UnityEngine;

public class GameState : MonoBehaviour {
	static GameState instance;
	public static GameState Instance { get {
		if (instance == null) {
			GameObject go = GameObject.Find("GameState");
			if (go == null) go = new GameObject("GameState");
			instance = go.GetComponent<GameState>();
			if (instance == null) instance = go.AddComponent<GameState>();
		}
		return instance;
	} }
	public bool initializedScene;

	void Start() {
		initializedScene = true;
	}
}
