/*
 * A collectible that adds gemValue gems when an object on the player layer enters its trigger,
 * reports one use to a RandomSpawner on its parent if there is one, then destroys itself.
 */
using UnityEngine;

public class GemScript : MonoBehaviour {
	public int gemValue = 1;
	public void addGems() {
		GameplayResources.Instance.addGems(gemValue);
	}

	void collectGem() {
		addGems();
		
		Transform parentT = transform.parent;
		if (parentT!=null) {
			RandomSpawner spawner = parentT.gameObject.GetComponent<RandomSpawner>();
			if (spawner) {
				spawner.addUsedCount(1);
			}
		}

		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider col) {
		int colLayer = col.gameObject.layer;
		if (((1 << colLayer) & GameplayResources.Instance.playerLayer.value) != 0) {
			collectGem();
		}
	}
}
