/*
 * Holds the four shoe attachment points: front and back, left and right.
 */
using UnityEngine;

public class ShoesList : MonoBehaviour {
	
	public Transform frontLeft;
	public Transform frontRight;
	public Transform backLeft;
	public Transform backRight;
}
