/*
 * On Start, enables the SimpleRotate only when the quality level is at least
 * requiredLevelToRotate, looking it up on this object if unassigned and doing nothing if none is
 * found.
 */
using UnityEngine;

public class QualityRotationEnabler : MonoBehaviour {
	public SimpleRotate rotateToDisable;
	public int requiredLevelToRotate;
	
	void Start () {
		if (rotateToDisable==null) {
			rotateToDisable = gameObject.GetComponent<SimpleRotate>();
			if (rotateToDisable == null) {
				return;	
			}
		}
		if (QualityController.Instance.QualityLevel < requiredLevelToRotate) {
			rotateToDisable.enabled = false;	
		} else {
			rotateToDisable.enabled = true;	
		}
	}
}
