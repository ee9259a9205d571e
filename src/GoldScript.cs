/*
 * A collectible coin that, when an object on the player layer enters its trigger, adds gold by its
 * value tier, plays the capped gold sound, reports one use to a parent RandomSpawner if there is
 * one and destroys itself.
 */
using UnityEngine;

public class GoldScript : MonoBehaviour {
	
	public enum GoldValue {
		value10,
		value20,
		value50,
		value100
	}
	
	public GoldValue value;

	void Start () {
	
	}
	
	public void addGold() {
		int goldAmount = 0;
		// Maps each tier to its amount, e.g. value50 adds 50; a value outside the four tiers
		// leaves goldAmount at 0.
		switch (value) {
		case GoldValue.value10:
			goldAmount = 10;
			break;
		case GoldValue.value20:
			goldAmount = 20;
			break;
		case GoldValue.value50:
			goldAmount = 50;
			break;
		case GoldValue.value100:
			goldAmount = 100;
			break;
		}
		
		GameplayResources.Instance.addGold(goldAmount);
		SoundManager.PlayCappedSFX(GAMESounds.goldSound, GAMESounds.CAPPED_ID, SoundManager.Instance.volumeSFX, SoundManager.Instance.pitchSFX);
	}

	void collectCoin() {
		addGold();
		
		Transform parentT = transform.parent;
		if (parentT!=null) {
			// Only a RandomSpawner on the direct parent counts, which matches prefab instances
			// that spawnObject parents to the spawner.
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
			collectCoin();
		}
	}
}
