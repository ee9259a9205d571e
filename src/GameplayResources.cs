/*
 * Singleton that adds gold or gems to the saved totals and passes the new total and the change to
 * the game GUI.
 */
using UnityEngine;

public class GameplayResources : MonoBehaviour {
	static GameplayResources instance;
	public static GameplayResources Instance { get { return instance != null ? instance : (instance = StaticHelpers.findOrCreate<GameplayResources>("GameplayResources")); } }
	public LayerMask playerLayer;

	public void addGold(int n) {
		PrefsKeysMain.addGold(n);
		InteractionController.Instance.guiController.updateGold(PrefsKeysMain.getGold(0), n);
	}

	public void addGems(int n) {
		PrefsKeysMain.addGems(n);
		// Gems also add to a lifetime total and play the gem sound through SoundManager's capped
		// play under GAMESounds.CAPPED_ID.
		PrefsKeysMain.addTotalGemsCollected(n);
		InteractionController.Instance.guiController.updateGems(PrefsKeysMain.getGems(0), n);
		SoundManager.PlayCappedSFX(GAMESounds.gemSound, GAMESounds.CAPPED_ID, SoundManager.GetVolumeSFX(), SoundManager.GetPitchSFX());
	}
}
