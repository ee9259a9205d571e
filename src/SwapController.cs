/*
 * Swaps the material of every listed SwapShader in one call; Swapped flips on each call, so it is
 * true after an odd number of calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwapController : MonoBehaviour {
	public List<SwapShader> swapShaders = new List<SwapShader>();
	public bool Swapped { get; private set; }

	public void swapSwapShaders(SwapShader old, SwapShader replacement) {
		int i = swapShaders.IndexOf(old);
		if (i >= 0) swapShaders[i] = replacement;
	}

	public void swapAll() {
		foreach (SwapShader s in swapShaders) s.Swap();
		Swapped = !Swapped;
	}
}
