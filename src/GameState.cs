/*
 * Singleton whose flag turns true in Start; PointsOnCollision ignores hits until then.
 */
using UnityEngine;

public class GameState : MonoBehaviour {
	static GameState instance;
	public static GameState Instance { get { return instance != null ? instance : (instance = StaticHelpers.findOrCreate<GameState>("GameState")); } }
	public bool initializedScene;

	void Start() {
		initializedScene = true;
	}
}
