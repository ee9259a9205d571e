using UnityEngine;
using System.Collections.Generic;

public class FractureReplace : MonoBehaviour {

	
	/// <summary>
	/// Below this quality level the intact object stays and is never swapped.
	/// </summary>
	public int minimumQualityToReplace = 2;	// if QualityLevel is smaller then this objects shouldn't be replaced
	public float maxTimeToReplace = 1; // Maximum random time before the object is replaced
	
	public bool isReplaceImmediate; // Check if the new object should replace the old one instantly or with a delay
	public Object fracturedObject; // The gameObject that replaces the current one
	
	private ChangeCustomColor colorChange;
	public List<Collider> collidersToDisable;
	private PointsOnCollision ptsCollision;
	
	/// <summary>
	/// This object's own collider joins the list so that it is disabled together with the others at
	/// swap time.
	/// </summary>
	void Start() {
		if(collider != null) {
			if(collidersToDisable == null)
				collidersToDisable = new List<Collider>();
			collidersToDisable.Add(collider);
		}
		
		// The lookup runs before the quality check, so it is set even when no swap happens.
		colorChange = gameObject.GetComponent<ChangeCustomColor>();
		
		// Check if the quality level is above the minimum quality to be replaced
		if(QualityController.Instance.QualityLevel < minimumQualityToReplace)
			return;
		
		// Check it the object needs to be replace immediatly or after a delay
		if(isReplaceImmediate)
			changeToFracturedObject();
		else
			Invoke ("changeToFracturedObject", Random.value * maxTimeToReplace);
		
		
	}
	
	// Change to the new fractured object and also set the necessary components that need to be moved to the new object
	private void changeToFracturedObject() {
		
		// The colliders are turned off before the fractured copy spawns at the same pose, so the
		// two cannot push each other apart.
		if(collidersToDisable != null && collidersToDisable.Count > 0) {
			int max = collidersToDisable.Count;
			for(int i = 0; i < max; i++)
				collidersToDisable[i].enabled = false;
		}
		
		
		GameObject newObject = Instantiate(fracturedObject, transform.position, transform.rotation) as GameObject;		
		if(newObject != null) {
			// set the same parent and name 
			newObject.transform.parent = transform.parent;
			// The name is copied so that lookups by name still find the replacement.
			newObject.name = gameObject.name;
			
			// me modifica localscale la obiectul nou
			newObject.transform.localScale = transform.localScale;
			
			// Change color for meshes (maybe this is deprecated)
			if (colorChange && colorChange.minimumQualityToChange <= QualityController.Instance.QualityLevel) {
				ChangeColorFractured colFract = newObject.GetComponent <ChangeColorFractured>();
				if(colFract) {
					if(colFract.changeOutsideColor)
						colFract.changeColorOutside(colorChange.newMaterial);
					if(colFract.changeInsideColor) 
						colFract.changeColorInside(colorChange.newMaterial);
				}
			}
						
			// Move components that need to be moved
			ptsCollision = gameObject.GetComponent<PointsOnCollision>();
			// The scoring and sound settings are copied so the fractured copy scores and sounds
			// the same as the intact prop.
			PointsOnCollision newPts = newObject.GetComponent <PointsOnCollision>();
			if(ptsCollision != null && newPts != null) {
				newPts.instantPointsMask = ptsCollision.instantPointsMask;
				newPts.conditionalPointsMask = ptsCollision.conditionalPointsMask;
				newPts.minVelocityToConditionalPoints = ptsCollision.minVelocityToConditionalPoints;
				newPts.color = ptsCollision.color;
				newPts.PointsForMess = ptsCollision.PointsForMess;
				newPts.soundOnCollision = ptsCollision.soundOnCollision;
				newPts.maxVolumeSpeed = ptsCollision.maxVolumeSpeed;
				newPts.crashSound = ptsCollision.crashSound;
				newPts.displayName = ptsCollision.displayName;
				newPts.timeBetweenSounds = ptsCollision.timeBetweenSounds;
			}
			

			
			
			// Unity destroys the object at the end of the frame, so the SwapShader code below can
			// still read its components.
			Destroy(gameObject);
		}

		// Move the swapshader to the new object to keep the mesh swapping functionality
		// Since this is called in update (FractureComplete method) the swaping will happen after this method 
		SwapShader swapShader = GetComponent<SwapShader>();
		if(swapShader != null && newObject != null)
		{
			SwapShader newSwapShader = newObject.GetComponent<SwapShader>();
			if(newSwapShader != null)
			{
				// The new shader is registered with the same controller before the swap. If the
				// controller is already in its swapped state, the new mesh is swapped at once to
				// match.
				newSwapShader.registerController(swapShader.SwapController);
				if(swapShader.SwapController != null)
				{
					 swapShader.SwapController.swapSwapShaders(swapShader,newSwapShader);
					 
					 // Check to see if the controller was swapped and if it was swap the mesh also
					 if(newSwapShader.SwapController.Swapped)
					 	newSwapShader.Swap();
				}
			}
		}
	}
}
