/*
 * Plays one random interaction clip, adding an Animation component if there is none and
 * registering the clip under its own name first.
 */
using UnityEngine;

public class InteractionAnimationManager : MonoBehaviour {
	public AnimationClip[] interactionClips;

	public void playInteraction() {
		if (interactionClips == null || interactionClips.Length == 0) return;
		AnimationClip clip = interactionClips[Random.Range(0, interactionClips.Length)];
		Animation anim = animation;
		if (anim == null) anim = gameObject.AddComponent<Animation>();
		anim.AddClip(clip, clip.name);
		anim.Play(clip.name);
	}
}
