/*
 * Exchanges the renderer's material with otherMaterial, so a second Swap restores the first
 * material.
 */
using UnityEngine;

public class SwapShader : MonoBehaviour {
	public SwapController controller;
	public Material otherMaterial;

	public SwapController SwapController { get { return controller; } }

	public void registerController(SwapController c) {
		controller = c;
	}

	public void Swap() {
		Material m = renderer.material;
		renderer.material = otherMaterial;
		otherMaterial = m;
	}
}
