/*
 * Holds a character's walking stats and the renderer that draws it.
 */
using UnityEngine;

public class CharacterStats : MonoBehaviour {
	public WalkingStats walkStats = new WalkingStats();
	public Renderer characterRenderer;
}
