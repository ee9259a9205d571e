/*
 * On Start, rolls once to decide how many gems to spawn and places each at a different spawn
 * point, removing every used point from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GemSpawner : MonoBehaviour {
	public Object gemObject;
	public List<Transform> spawnPoints;
	public float spawnProbability = 0.8f;
	
	public float spawn2Probability = 0.17f;
	public float spawn3Probability = 0.05f;
	
	
	void Start() {
		float spawnCheck = Random.value;
		
		int spawnCount = 0;
		// Thresholds are tested from the rarest up; with defaults a roll of 0.03 gives 3 gems,
		// 0.10 gives 2, 0.5 gives 1 and 0.9 gives none.
		if (spawnCheck < spawn3Probability) {
			spawnCount = 3;
		} else if (spawnCheck < spawn2Probability) {
			spawnCount = 2;
		} else if (spawnCheck < spawnProbability) {
			spawnCount = 1;
		}
		
		// In this scene the stored gem count caps spawns, and a missing key reads as 100: above 20
		// nothing spawns, from 9 to 20 one gem spawns only if four times the roll is below
		// spawnProbability (a roll under 0.2 by default), and below 9 the normal count stands.
		if (Application.loadedLevelName=="GoatMapFree"){
			int gems = PlayerPrefs.GetInt(PrefsKeysMain.GEMS, 100);
			if (gems> 20) {
				return;
			} else if (gems>= 9) {
					if (4f * spawnCheck < spawnProbability) {
						spawnCount = 1;
					} else { return;}
			}
		}
		
		if (spawnCount==0) {
			return;
		}
		while ((spawnCount>0) && (spawnPoints.Count>0)) {
			// While more points remain than gems still owed, a random point is used; otherwise
			// points are taken from the front, and the loop ends early when points run out.
			if (spawnPoints.Count > spawnCount) {
				int myPoint = Random.Range(0, spawnPoints.Count);
				spawnGemInPosition(spawnPoints[myPoint].position);
				spawnPoints.RemoveAt(myPoint);
				spawnCount--;
			} else {
				spawnGemInPosition(spawnPoints[0].position);
				spawnPoints.RemoveAt(0);
				spawnCount--;
			}
		}
	}
	
	private void spawnGemInPosition(Vector3 gemPosition) {
		GameObject gem = Instantiate(gemObject) as GameObject;
		gem.transform.position = gemPosition;
	}
}
