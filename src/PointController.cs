/*
 * Singleton score total; each addition goes to the game GUI along with the amount added.
 */
using UnityEngine;

public class PointController : MonoBehaviour {
	static PointController instance;
	public static PointController Instance { get { return instance != null ? instance : (instance = StaticHelpers.findOrCreate<PointController>("PointController")); } }
	public int points;

	public void addPoints(int n) {
		points += n;
		InteractionController.Instance.guiController.updatePoints(points, n);
	}
}
