// Stand-in for the Unity engine, written from the game's calls: components that hold state, and assets.
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component {
		public Vector3 centerOfMass, velocity, angularVelocity;
		public float mass = 1;
		public bool useGravity = true, isKinematic;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material[] m = new Material[1];
		/// <summary>
		/// Reading material returns the stored one as it is; Unity instead makes and assigns a copy
		/// of the material on the first read.
		/// </summary>
		public Material material { get => m.FirstOrDefault(); set { if (m.Length == 0) m = new Material[1]; m[0] = value; } }
		public Material[] materials { get => (Material[])m.Clone(); set => m = (Material[])value.Clone(); }
	}

	public class Camera : Behaviour { }

	public class Animation : Behaviour {
		public bool isPlaying;
		public string playing;
		public void Play() => isPlaying = true;
		public void Play(string name) { playing = name; isPlaying = true; }
		/// <summary>
		/// Rewind and AddClip do nothing here, while Unity resets the animation and adds the clip.
		/// </summary>
		public void Rewind() { }
		public void AddClip(AnimationClip clip, string name) { }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1, pitch = 1;
		public void Play() { isPlaying = true; Debug.Log("Sound: " + clip?.name + " on " + name + " volume " + volume + " pitch " + pitch + " loop " + loop); }
		public void Stop() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Debug.Log("Sound: " + clip?.name + " at " + position + " volume " + volume);
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class AnimationClip : Object { }

	public class AudioClip : Object { }
}
