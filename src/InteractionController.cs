/*
 * Lazily found or created singleton holding the game GUI controller that other scripts use to
 * update points, gold and gems.
 */
using UnityEngine;

public class InteractionController : MonoBehaviour {
	static InteractionController instance;
	public static InteractionController Instance { get { return instance != null ? instance : (instance = StaticHelpers.findOrCreate<InteractionController>("InteractionController")); } }
	public enum InteractionType { door, eat, push, scratch }
	public GameGUIController guiController;
}
