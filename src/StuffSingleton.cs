/*
 * StuffData describes one accessory: its prefab, attach points, rotation, prices and saved params.
 * StuffSingleton keeps four lists of these in a persistent singleton, found or created under the
 * name StuffSingleton. loadDataFromPrefs and saveAllStuff walk all four lists and copy each item's
 * prefsParams from and to saved prefs. Each item is keyed by its StuffType and its index within
 * its list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StuffData
{
	public string displayName;
	public Object Prefab;
	public Transform[] CenterPoint;
	public Vector3 Rotation;
	
	public int gold;
	public int gems;
	
	[SerializeField]
	public StuffParams prefsParams;
}
public class StuffSingleton : MonoBehaviour {
	
	/// <summary>
	/// The field is public, so assigning it directly replaces whatever the Instance getter would
	/// find or create.
	/// </summary>
	public static StuffSingleton instance;
	public List<StuffData> hats;
	public List<StuffData> collars;
	public List<StuffData> shoes;
	public List<StuffData> glasses;

	public bool SAVE;
	
	public static StuffSingleton Instance
	{
		get
		{
			if(instance == null)
			{
				// As in MainCharacters, an existing scene object with this name is reused and kept
				// across scene loads.
				GameObject tempSingleton = GameObject.Find("StuffSingleton");
				if(tempSingleton != null)
				{
					DontDestroyOnLoad(tempSingleton);
					StuffSingleton singleton = tempSingleton.GetComponent<StuffSingleton>();
					if(singleton != null)
					{
						instance = singleton;
					}
					else
					{
						singleton = tempSingleton.AddComponent<StuffSingleton>();
						instance = singleton;
					}
				}
				else
				{
					tempSingleton = new GameObject("StuffSingleton");
					DontDestroyOnLoad(tempSingleton);
					instance = tempSingleton.AddComponent<StuffSingleton>();
				}
			}
			return instance;
		}
	}
	
	public void loadStuffFromPrefs(int number,List<StuffData> stuff,PrefsKeys.StuffType stuffType)
	{
		// -1 means nothing to load and returns without logging; an index at or past the list size
		// logs an error and changes nothing.
		if(number == -1){
			return;
		}
		if(number >= stuff.Count)
		{
			Debug.LogError("Stuff.loadHatFromPrefs : index is out of range");
			return;
		}
		
		// The item's list index, together with stuffType, selects its saved entry.
		stuff[number].prefsParams = PrefsKeys.getStuffParams(stuffType,number);
	}
	
	/// <summary>
	/// All four lists must be assigned, since Count is read on each; the order is hats, collars,
	/// shoes, glasses.
	/// </summary>
	public void loadDataFromPrefs()
	{
		int loop;
		loop = hats.Count;
		for(int i=0; i<loop; i++)
		{
			loadStuffFromPrefs(i,hats,PrefsKeys.StuffType.Hat);
		}
		loop = collars.Count;
		for(int i=0; i<loop; i++)
		{
			loadStuffFromPrefs(i,collars,PrefsKeys.StuffType.Collar);
		} 
		loop = shoes.Count;
		for(int i=0; i<loop; i++)
		{
			loadStuffFromPrefs(i,shoes,PrefsKeys.StuffType.Shoes);
		} 
		loop = glasses.Count;
		for(int i=0; i<loop; i++)
		{
			loadStuffFromPrefs(i,glasses,PrefsKeys.StuffType.Glasses);
		}

	}
	
	/// <summary>
	/// stuffType picks the list; an index at or past that list's size logs an error and saves
	/// nothing, and a type other than the four handled does nothing.
	/// </summary>
	public void saveStuffPrefs(int number,PrefsKeys.StuffType stuffType)
	{
		if(stuffType == PrefsKeys.StuffType.Hat)
		{
			if(number >= hats.Count)
			{
				Debug.LogError("Hats.loadHatFromPrefs : index is out of range");
				return;
			}
			PrefsKeys.saveStuff(hats[number].prefsParams);
		}
		else if(stuffType == PrefsKeys.StuffType.Collar)
		{
			if(number >= collars.Count)
			{
				Debug.LogError("Collars.loadHatFromPrefs : index is out of range");
				return;
			}
			PrefsKeys.saveStuff(collars[number].prefsParams);
		}
		else if(stuffType == PrefsKeys.StuffType.Glasses)
		{
			if(number >= glasses.Count)
			{
				Debug.LogError("Glasses.loadHatFromPrefs : index is out of range");
				return;
			}
			PrefsKeys.saveStuff(glasses[number].prefsParams);
		}
		else if(stuffType == PrefsKeys.StuffType.Shoes)
		{
			if(number >= shoes.Count)
			{
				Debug.LogError("Shoes.loadHatFromPrefs : index is out of range");
				return;
			}
			PrefsKeys.saveStuff(shoes[number].prefsParams);
		}
	}
	
	/// <summary>
	/// Saves every item of the four lists one by one, in the same order as loadDataFromPrefs.
	/// </summary>
	public void saveAllStuff()
	{
		int loop;
		loop = hats.Count;
		for(int i=0; i<loop; i++)
		{
			saveStuffPrefs(i, PrefsKeys.StuffType.Hat);
		}
		loop = collars.Count;
		for(int i=0; i<loop; i++)
		{
			saveStuffPrefs(i, PrefsKeys.StuffType.Collar);
		} 
		loop = shoes.Count;
		for(int i=0; i<loop; i++)
		{
			saveStuffPrefs(i, PrefsKeys.StuffType.Shoes);
		} 
		loop = glasses.Count;
		for(int i=0; i<loop; i++)
		{
			saveStuffPrefs(i, PrefsKeys.StuffType.Glasses);
		}
	}
}
