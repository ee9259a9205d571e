// Stand-in for the mesh-fracturing tool: an object already split into chunks, which Explode lets fall.
using System.Collections.Generic;
using UnityEngine;

public class FracturedObject : MonoBehaviour {
	public List<FracturedChunk> ListFracturedChunks = new List<FracturedChunk>();

	public void Explode(Vector3 position, float force) {
		foreach (FracturedChunk chunk in ListFracturedChunks) {
			chunk.transform.parent = null;
			Rigidbody body = chunk.rigidbody;
			if (body != null) {
				body.isKinematic = false;
				body.useGravity = true;
			}
		}
		Debug.Log("Explode: " + name + " into " + ListFracturedChunks.Count + " chunks, force " + force);
	}
}

public class FracturedChunk : MonoBehaviour {}
