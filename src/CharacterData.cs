/*
 * Serializable, inspector-edited description of one playable character: prefab and materials, gold
 * and gem prices, walking, attack and boost stats, mass, camera values, and per-accessory scales
 * that default to 1.
 */
using UnityEngine;

[System.Serializable]
public class CharacterData
{
	public string displayName;
	public Object characterPrefab;
	public Material[] materials;
	
	public int gold;
	public int gems;
	
	public WalkingStatsSerializable stats;
	public AttackPlayerStatsSerial attackStats;
	public BoostStatsSerializable boostStats;
	
	/// <summary>
	/// MainCharacters.loadCharacterFromPrefs overwrites this from saved prefs, keyed by the
	/// character's list index.
	/// </summary>
	[SerializeField]
	public StuffParams prefsParams;
	
	public float mass;
	public float cameraDistance;
	public float lookatHeight;
	
    public float scale = 1;
    public float hatScale = 1;
    public float collarScale = 1;
    public float glassesScale = 1;
    public float shoesScale = 1;
}
