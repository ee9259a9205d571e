using UnityEngine;
using System.Collections.Generic;


// Splits the object into pieces based on the supplied FracturedObject script
// Also keeps track of additional gameobjects that are not necessary attached to the ones the main object is split into
public class customFracture : MonoBehaviour {
	protected FracturedObject fObj;
	public bool findChildrenColliders; // find the colliders in the children objects and enable them
	public List<GameObject> additionalChunks;
	
	
	void Awake() {
		// Without a FracturedObject, fractureObject returns and does nothing.
		fObj = gameObject.GetComponent<FracturedObject>();
	}
	
	public void fractureObject() {
		
		if(fObj == null)
			return;

		if(collider != null)
			collider.enabled = false;
		
		// The object is detached first so that its pieces do not move with the old parent.
		fObj.transform.parent = null;
		// The explosion force is 15 to 50 times the mass. A mass of 2 gives 30 to 100. This needs
		// a Rigidbody.
		fObj.Explode(rigidbody.centerOfMass + transform.position , (15 + Random.value * 35) * rigidbody.mass);
		rigidbody.useGravity = false;
		int max = fObj.ListFracturedChunks.Count;
		for(int i = 0; i < max; i++) {
			if(fObj.ListFracturedChunks[i].collider != null)
				fObj.ListFracturedChunks[i].collider.enabled = true;
			
			if(findChildrenColliders) {
				BoxCollider[] breakableColliders = fObj.ListFracturedChunks[i].gameObject.GetComponentsInChildren<BoxCollider>();
				if(breakableColliders != null) {
					foreach(BoxCollider col in breakableColliders)
						col.enabled = true;
				}
			}

		}
		
		// The extra chunks start hidden and kinematic. Here they are made solid, physical and
		// visible.
		if(additionalChunks != null && additionalChunks.Count > 0) {
			for(int i = 0; i < additionalChunks.Count; i++) {
				if(additionalChunks[i].collider != null)
					additionalChunks[i].collider.enabled = true;
				
				if(additionalChunks[i].rigidbody != null)
					additionalChunks[i].rigidbody.isKinematic = false;
				
				if(additionalChunks[i].renderer != null)
					additionalChunks[i].renderer.enabled = true;
			}
		}
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		Destroy(gameObject);
	}
}
