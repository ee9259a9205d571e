/*
 * Marks a spawn location together with the level the player arrived from.
 */
using UnityEngine;

public class CharacterSpawnPoint : MonoBehaviour {
	
	public LevelParams cameFromLevel;
}
