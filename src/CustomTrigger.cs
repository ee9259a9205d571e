/*
 * A trigger that reacts when an object on the configured layers, and with the required tag if set,
 * enters its collider. It then shows a text or tip, sends messages to receivers, plays a sound,
 * awards points and can record completion in prefs. Awake restores isFirstTime from prefs and sets
 * the collider's starting state. Each processed entry can disable the collider, and desactivate
 * can schedule activate to re-enable it after timeToReactivate seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomTrigger : MonoBehaviour {

	public string textWhenEntered;
	public bool tipInsteadOfText;
	public Color textColor = Color.white;
	public float tipDuration = 2f;
	public bool reactivateColliderLater;
	public bool destroyCollider = true;
	public float timeToReactivate = 30f;
	public GameObject callObject;
	public string methodName;
	public List<EventReceiverData> otherObjectsToCall;
	public bool saveInPrefs;
	public string prefsID;
	/// <summary>
	/// Cleared after every processed entry; with saveInPrefs, Awake overwrites it from the stored
	/// finished flag, so a saved completion survives reloads.
	/// </summary>
	public bool isFirstTime = true;
	
	public bool isLevelExclusive;
	
	public bool isOneTime;
	public bool showTextOnce;
	
	
	public LayerMask triggerMask;
	
	public bool isTagRequired;
	public string tagIfRequired;
	public int points = 0;
	public bool desactivateOnStart;
	
	private GameObject objectThatTriggered;
	
	public float activateDelayTime = 1f;
	
	public bool playSound;
	public PlaySimpleSound simpleSoundToPlay;
	
	public bool callObjectThatTriggered;

	void Awake() {
		if (saveInPrefs) {
			if ((prefsID == null) ||
			    (prefsID == string.Empty)) {
				// A null or empty ID falls back to the object name, so saved triggers with the
				// same name share one prefs entry.
				prefsID = gameObject.name;
			}
		
			if (isLevelExclusive) {
				isFirstTime = !(PrefsKeysInteractions.getInteractionFinished(prefsID, Levels.Instance.getActiveLevel()));
			} else {
				isFirstTime = !(PrefsKeysInteractions.getInteractionFinished(prefsID));
			}
		}
		
		
		
		if (simpleSoundToPlay==null) {
			simpleSoundToPlay = gameObject.GetComponent<PlaySimpleSound>();
		}
		
		
		// This branch only disables the collider and never schedules reactivation; a used one-time
		// trigger goes through desactivate, which may schedule it back when
		// reactivateColliderLater is set.
		if (desactivateOnStart) {
			collider.enabled = false;
		} else if (isOneTime && !isFirstTime) {
			desactivate();
		} else {
			activate();
		}
	}


	void OnTriggerEnter(Collider col) {
		int colLayer = col.gameObject.layer;
		// Shifts a 1 to the collider's layer bit and tests it against the mask; e.g. layer 8 gives
		// 256, which passes only if bit 8 is set in triggerMask.
		if (((1 << colLayer) & triggerMask.value) != 0) {
			if (isTagRequired && (col.gameObject.tag != tagIfRequired)) {
				return;
			}
			setObjectEntered(col.gameObject);
			processTriggerEntered();	
		}
	}
	
	/// <summary>
	/// Public so other code can set the triggering object and then call processTriggerEntered
	/// directly; the messages sent there pass this object along.
	/// </summary>
	public void setObjectEntered(GameObject go) {
		objectThatTriggered = go;
	}
	
	public GameObject ObjectThatTriggered {
		get {return objectThatTriggered;}
	}
	
	public void processTriggerEntered() {
		if ((textWhenEntered != null) && (textWhenEntered!=string.Empty)) {
			if (!showTextOnce || isFirstTime) {
				if (tipInsteadOfText) {
					InteractionController.Instance.guiController.showTip(false, true, textWhenEntered, tipDuration);
				} else {
					InteractionController.Instance.guiController.showCompletedComboLabel(textWhenEntered, textColor);
				}
			}
		}
		// Cleared whether or not text was shown, so with showTextOnce the text appears only on the
		// first entry.
		isFirstTime = false;
		if ((callObject != null) && (methodName!=null) && (methodName!=string.Empty)) {
			StaticHelpers.SendCustomMessage(callObject, methodName, objectThatTriggered);
		}
		// Reuses methodName, so callObject and the triggering object receive the same message when
		// both are configured.
		if (callObjectThatTriggered && (methodName!=null) && (methodName!=string.Empty)) {
			StaticHelpers.SendCustomMessage(objectThatTriggered, methodName, objectThatTriggered);
		}
		if (otherObjectsToCall!=null) {
			int count = otherObjectsToCall.Count;
			for (int i = 0; i < count; i++) {
				if (otherObjectsToCall[i]!=null) {
				// Each listed receiver gets its own method with this trigger's GameObject as the
				// argument, not the triggering object; null entries are skipped.
				StaticHelpers.SendCustomMessage(otherObjectsToCall[i].receiver, otherObjectsToCall[i].method,
					gameObject);
				}
			}
		}
		if (playSound) {
			// Relies on simpleSoundToPlay, which Awake fetches from this object when it is
			// unassigned.
			simpleSoundToPlay.playSound();
		}
		if (saveInPrefs) {
			if (isLevelExclusive) {
				PrefsKeysInteractions.setInteractionFinished(prefsID, true, Levels.Instance.getActiveLevel());
			} else {
				PrefsKeysInteractions.setInteractionFinished(prefsID, true);
			}
		}
		if (destroyCollider) {
			desactivate();
		}
		if (points>0) {
			PointController.Instance.addPoints(points);
		}
	}
	
	public void desactivate() {
		collider.enabled = false;
		if (reactivateColliderLater) {
			Invoke("activate", timeToReactivate);
		}
	}
	
	public void activate() {
		collider.enabled = true;
	}
	
	public void activateDelay() {
		// Re-enables the collider after activateDelayTime seconds; cancelActivateDelay disables it
		// and CancelInvoke drops every pending Invoke here, including a reactivation scheduled by
		// desactivate.
		Invoke("activate", activateDelayTime);
	}
	
	public void cancelActivateDelay() {
		collider.enabled = false;
		CancelInvoke();
	}

}
/// <summary>
/// Serializable so receiver and method pairs can be edited in the inspector; sender is not read by
/// CustomTrigger.
/// </summary>
[System.Serializable]
public class EventReceiverData {
	public GameObject receiver;
	public string method;
	public GameObject sender;
}
