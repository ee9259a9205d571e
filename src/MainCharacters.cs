/*
 * Holds the list of playable characters in a singleton that persists across scenes. Instance finds
 * the object named MainCharactersSingleton, or creates it, and adds the component if it is
 * missing. Awake multiplies each character's RUN_SPEED by 0.8. loadDataFromPrefs and
 * saveCharacters copy each character's prefsParams from and to saved prefs by list index.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainCharacters : MonoBehaviour {
	
	static MainCharacters instance;
	
	public List<CharacterData> characters;
	
	void Awake(){
		
		if(characters == null || characters.Count <1){
			return;
		}
		
		for(int i = 0; i< characters.Count; i++){
			// Applied every time this component wakes, e.g. a RUN_SPEED of 5 becomes 4.
			characters[i].stats.RUN_SPEED *=0.8f;
		}
	}
	
	public static MainCharacters Instance
	{
		get
		{
			if(instance == null)
			{
				// The lookup is by name, so a scene object called MainCharactersSingleton is
				// reused, along with the character list set on it in the inspector.
				GameObject tempSingleton = GameObject.Find("MainCharactersSingleton");
				if(tempSingleton != null)
				{
					DontDestroyOnLoad(tempSingleton);
					MainCharacters singleton = tempSingleton.GetComponent<MainCharacters>();
					if(singleton != null)
					{
						instance = singleton;
					}
					else
					{
						singleton = tempSingleton.AddComponent<MainCharacters>();
						instance = singleton;
					}
				}
				else
				{
					tempSingleton = new GameObject("MainCharactersSingleton");
					DontDestroyOnLoad(tempSingleton);
					instance = tempSingleton.AddComponent<MainCharacters>();
				}
			}
			return instance;
		}
	}
	
	public void loadCharacterFromPrefs(int number)
	{
		// An index outside the list logs an error and leaves the data unchanged.
		if(number >= characters.Count || number<0)
		{
			Debug.LogError("MainCharacters.loadCharacterFromPrefs : index is out of range");
			return;
		}
		
		// The character's position in the list is the key for its saved entry.
		characters[number].prefsParams = PrefsKeys.getStuffParams(PrefsKeys.StuffType.Character,number);
	}
	
	public void loadDataFromPrefs()
	{
		int loop = characters.Count;
		for(int i=0; i<loop; i++)
		{
			loadCharacterFromPrefs(i);
		}
	}
	
	public void saveCharacters()
	{
		int loop = characters.Count;
		for(int i=0; i<loop; i++)
		{
			saveCharacterPrefs(i);
		}
	}
	
	public void saveCharacterPrefs(int number)
	{
		if(number >= characters.Count || number<0)
		{
			Debug.LogError("Character.saves : index is out of range");
			return;
		}
		
		// Writes back the params read by loadCharacterFromPrefs, guarded by the same index check.
		PrefsKeys.saveStuff(characters[number].prefsParams);
		
	}
}
