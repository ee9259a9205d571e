/*
 * Swaps one material slot on every child renderer: slot 0 for the outside, slot 1 for the inside,
 * skipping renderers with too few slots.
 */
using UnityEngine;

public class ChangeColorFractured : MonoBehaviour {
	public bool changeOutsideColor, changeInsideColor;

	public void changeColorOutside(Material m) { setMaterial(0, m); }
	public void changeColorInside(Material m) { setMaterial(1, m); }

	void setMaterial(int index, Material m) {
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
			Material[] mats = r.materials;
			if (mats == null || mats.Length <= index) continue;
			mats[index] = m;
			// The materials array is a copy, so the change applies only once it is assigned back.
			r.materials = mats;
		}
	}
}
