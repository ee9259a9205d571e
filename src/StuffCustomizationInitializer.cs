/*
 * Spawns a display copy of one accessory in Awake. stuffType picks the hat, collar, glasses or
 * shoes list in StuffSingleton, and stuffNumber picks the entry. InitializeStuff parents the copy
 * to this object, applies the entry's Euler rotation and centres it.
 */
using UnityEngine;

public class StuffCustomizationInitializer : MonoBehaviour {

	public int stuffNumber;
	public PrefsKeys.StuffType stuffType;
	
	// Use this for initialization
	void Awake () {
		if(stuffType == PrefsKeys.StuffType.Collar)
		{
			InitializeStuff(StuffSingleton.Instance.collars[stuffNumber]);	
		}
		else if(stuffType == PrefsKeys.StuffType.Glasses)
		{
			InitializeStuff(StuffSingleton.Instance.glasses[stuffNumber]);	
		}
		else if(stuffType == PrefsKeys.StuffType.Hat)
		{
			InitializeStuff(StuffSingleton.Instance.hats[stuffNumber]);	
		}
		else if(stuffType == PrefsKeys.StuffType.Shoes)
		{
			InitializeStuff(StuffSingleton.Instance.shoes[stuffNumber]);	
		}
	
		// Removes only this script, not its GameObject, so the spawned copy stays and the setup
		// runs once.
		Destroy(this);
	}
	
	public GameObject InitializeStuff(StuffData stuff)
	{
		GameObject instantiated = Instantiate(stuff.Prefab, Vector3.zero, Quaternion.identity) as GameObject;
		
		instantiated.transform.parent = this.transform;
		
		// This is a local rotation, so the entry's Rotation is relative to this object.
		instantiated.transform.localRotation = Quaternion.Euler(stuff.Rotation);
		
		instantiated.transform.localPosition = Vector3.zero;
		
		instantiated.name = stuff.displayName;
		
		return instantiated;
	}
}
