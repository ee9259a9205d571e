/*
 * Spawns a display copy of one character prefab under this object for the customization screen.
 * Start takes the entry at characterNumber in MainCharacters.Instance.characters and passes it to
 * InitializeCharacter. That method strips the copy's physics parts, then parents, scales, rotates
 * and centres it, and applies the entry's walk stats and materials. The copy's CharacterStats and
 * InteractionAnimationManager are cached, so the getters return null until InitializeCharacter has
 * run.
 */
using UnityEngine;

public class CharacterCustomizationInitializer : MonoBehaviour {
	public int characterNumber;
	public float characterScale = 1.0f;
	public float yRotation = 180f;
	CharacterStats stats;
	InteractionAnimationManager interactionAnimationManager;

    // Use this for initialization
    void Start () {
		
		InitializeCharacter(MainCharacters.Instance.characters[characterNumber]);
    }
	
	public GameObject InitializeCharacter(CharacterData playerCharacter)
	{
		GameObject instantiated = Instantiate(playerCharacter.characterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		
		//Destroy non useful components
		DestroyImmediate(instantiated.GetComponent<CollisionHandler>());
		Destroy(instantiated.rigidbody);
		Destroy(instantiated.collider);
		
		instantiated.transform.parent = this.transform;
		
		
		instantiated.transform.localScale = Vector3.one*characterScale;
        interactionAnimationManager = instantiated.GetComponent<InteractionAnimationManager>();
		
		stats = instantiated.GetComponent<CharacterStats>();
		
		// The copy takes the walking stats of the character entry in place of whatever its prefab
		// carried.
		stats.walkStats.data =playerCharacter.stats;
		
		//MULTIPLE MATERIALS
		if(playerCharacter.materials != null && playerCharacter.materials.Length>0 )
		{
			// The first material is set on its own before the whole array; with a null or empty
			// array the prefab keeps its own materials.
			stats.characterRenderer.material = playerCharacter.materials[0];
			stats.characterRenderer.materials = playerCharacter.materials;
		}
		
		// This sets the world rotation after parenting, so yRotation (180 by default) is absolute
		// and ignores this object's own rotation.
		instantiated.transform.rotation = Quaternion.Euler(0f, yRotation, 0f);
		
		instantiated.transform.localPosition = Vector3.zero;
		
		instantiated.name = "character";
		
		return instantiated;
	}
	
	public int getMainCharacterSingletonIndex()
	{
		return characterNumber;
	}
	
	public CharacterStats getStats()
	{
		return stats;
	}
    public InteractionAnimationManager getInteractionAnimationManager()
    {
        return interactionAnimationManager;
    }
}
