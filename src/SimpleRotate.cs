/*
 * Turns its object each frame by rotationSpeed degrees per second on each axis, scaled by frame
 * time so the speed doesn't depend on frame rate.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour {
	public Vector3 rotationSpeed;

	void Update() {
		transform.Rotate(rotationSpeed * Time.deltaTime);
	}
}
