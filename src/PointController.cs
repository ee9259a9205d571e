using UnityEngine;

public class PointController : MonoBehaviour {
	static PointController instance;
	public static PointController Instance { get {
		if (instance == null) {
			GameObject go = GameObject.Find("PointController");
			if (go == null) go = new GameObject("PointController");
			instance = go.GetComponent<PointController>();
			if (instance == null) instance = go.AddComponent<PointController>();
		}
		return instance;
	} }
	public int points;

	public void addPoints(int n) {
		points += n;
		InteractionController.Instance.guiController.updatePoints(points, n);
	}
}
