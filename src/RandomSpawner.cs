/*
 * On Start, chooses whether to spawn a primary or a secondary object, at once or after a delay,
 * and tracks spawn and use counts that can be stored in prefs per ID and per level. The secondary
 * object is forced when the stored spawn or use count has reached its maximum or the quality level
 * is too low; otherwise a random roll decides, with a failed roll falling back to the secondary.
 * Spawned prefabs are parented here so collectibles can report uses through addUsedCount; scene
 * objects are only activated.
 */
using UnityEngine;

public class RandomSpawner : MonoBehaviour {
	
	public bool isSpawnQualityDependant;
	public int minimumQuality;
	
	
	public bool isObjectAPrefab;
	public Object objectToSpawn; //could be either asset or object on the same scene already
	
	public bool isSecondaryObjectAPrefab;
	public Object objectToSpawnIfNot; //could be either asset or object on the same scene already
	public bool isSpawnRandom = true;
	
	/// <summary>
	/// The first-time chance applies while the stored spawn count is 0 and the next-time chance
	/// once it is above 0; without saveInPrefs the count stays 0, so only the first-time chance is
	/// used.
	/// </summary>
	public float spawnChanceFirstTime = 1f;
	public float spawnChanceNextTime = 1f;
	
	public bool isSpawnTimeRandom = true;
	
	public bool isFirstSpawn = true;
	
	public bool spawnAfterTime = false;
	public float minSpawnTime = 0f;
	public float maxSpawnTime = 60f;
	
	/// <summary>
	/// Loaded from prefs in Start and not updated by spawnObject, which only increments the stored
	/// value.
	/// </summary>
	private int spawnCount = 0;
	private int usedCount = 0;
	
	public int maxSpawnCount;
	public int maxUsedCount;
	
	// saving in prefs
	public bool saveInPrefs;
	public string prefsID;
	public bool isLevelExclusive;

	public GameObject helperToHide;
	
	bool spawnSecondary = false;
	
	private bool hasSpawnedPrimary;
	private bool hasSpawnedSecondary;
	
	void Start () {
		spawnSecondary = false;
		if (helperToHide!=null) {
			Destroy(helperToHide);
		}
		if (saveInPrefs) {
			if (isLevelExclusive) {
				spawnCount = PrefsKeys.getSpawnCount(prefsID, 0, Levels.Instance.getActiveLevel());
				usedCount = PrefsKeys.getSpawnEventCount(prefsID, 0, Levels.Instance.getActiveLevel());
			} else {
				spawnCount = PrefsKeys.getSpawnCount(prefsID, 0);
				usedCount = PrefsKeys.getSpawnEventCount(prefsID, 0);
			}
		}
		// Limits of 0 or less are ignored; e.g. maxUsedCount 3 with 3 stored uses forces the
		// secondary object.
		if ((maxSpawnCount>0) && (spawnCount >= maxSpawnCount)) {
			spawnSecondary = true;
		}
		if ((maxUsedCount>0) && (usedCount >= maxUsedCount)) {
			spawnSecondary = true;
		}
		if (isSpawnQualityDependant && (QualityController.Instance.QualityLevel < minimumQuality)) {
			spawnSecondary = true;
		}
		tryToSpawn();
	}

	private void tryToSpawn() {
		if (spawnSecondary) {
			if (objectToSpawnIfNot==null) {
				return;
			}
			if (spawnAfterTime) {
				float spawnTime = maxSpawnTime;
				if (isSpawnTimeRandom) {
					// Random.value lies in [0,1], so the delay falls between minSpawnTime and
					// maxSpawnTime; e.g. 0 and 60 with a roll of 0.25 gives 15 seconds. Without
					// random time the delay is maxSpawnTime.
					spawnTime = minSpawnTime + Random.value * (maxSpawnTime-minSpawnTime);
				}
				// Invoke calls by method name, so spawnObject1 and spawnObject2 must keep these
				// names on this component.
				Invoke("spawnObject2", spawnTime);
			} else {
				spawnObject2();
			}
		} else if ((Random.value < spawnChanceFirstTime) && (spawnCount == 0) || (Random.value < spawnChanceNextTime) && (spawnCount > 0)) {
			if (spawnAfterTime) {
				float spawnTime = maxSpawnTime;
				if (isSpawnTimeRandom) {
					spawnTime = minSpawnTime + Random.value * (maxSpawnTime-minSpawnTime);
				}
				Invoke("spawnObject1", spawnTime);
			} else {
				spawnObject1();
			}
		} else {
			// A failed roll spawns the secondary object if one is set, otherwise nothing.
			if (objectToSpawnIfNot!=null) {
				if (spawnAfterTime) {
					float spawnTime = maxSpawnTime;
					if (isSpawnTimeRandom) {
						spawnTime = minSpawnTime + Random.value * (maxSpawnTime-minSpawnTime);
					}
					Invoke("spawnObject2", spawnTime);
				} else {
					spawnObject2();
				}
			}
		}
	}
	
	public void spawnObject1() {
		spawnObject(true);
	}

	public void spawnObject2() {
		spawnObject(false);
	}
	
	private GameObject instantiatePrefab(Object prefabToInstantiate) {
		GameObject instance = Instantiate(prefabToInstantiate, transform.position, transform.rotation) as GameObject;
		return instance;
	}
	
	private void spawnObject(bool isPrimary) {
		GameObject createdInstance;
		if (isPrimary) {
			if (isObjectAPrefab) {
				GameObject instance = instantiatePrefab(objectToSpawn);
				// Parenting and zeroing the local pose keep the instance at the spawner and let
				// GemScript and GoldScript find this spawner through transform.parent.
				instance.transform.parent = transform;
				instance.transform.localPosition = Vector3.zero;
				instance.transform.localRotation = Quaternion.identity;
				createdInstance = instance;
			} else {
				// A scene object is not copied or moved; it is only activated where it already is.
				createdInstance = objectToSpawn as GameObject;
				createdInstance.SetActive(true);
			}
			hasSpawnedPrimary = true;
		} else {
			if (isSecondaryObjectAPrefab) {
				GameObject instance = instantiatePrefab(objectToSpawnIfNot);
				instance.transform.parent = transform;
				instance.transform.localPosition = Vector3.zero;
				instance.transform.localRotation = Quaternion.identity;
				createdInstance = instance;
			} else {
				createdInstance = objectToSpawnIfNot as GameObject;
				createdInstance.SetActive(true);
			}
			hasSpawnedSecondary = true;
		}
		// Only the stored count rises; spawnCount in memory keeps its Start value.
		if (saveInPrefs) {
			if (isLevelExclusive) {
				PrefsKeys.increaseSpawnCount(prefsID, 1, Levels.Instance.getActiveLevel());
			} else {
				PrefsKeys.increaseSpawnCount(prefsID, 1);
			}
		}
	}
	
	public void addUsedCount(int value) {
		// Stores the new use count under prefsID whether or not saveInPrefs is set, under the
		// active level when isLevelExclusive is set.
		usedCount += value;
		if (isLevelExclusive) {
			PrefsKeys.setSpawnEventCount(prefsID, usedCount, Levels.Instance.getActiveLevel());
		} else {
			PrefsKeys.setSpawnEventCount(prefsID, usedCount);
		}
	}
	
	public bool HasSpawnedPrimary {
		get { return hasSpawnedPrimary;}
	}
	
	public bool HasSpawnedSecondary {
		get { return hasSpawnedSecondary;}
	}
}
