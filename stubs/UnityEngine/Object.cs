// Stand-in for the Unity engine, written from the game's calls: objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable 660, 661

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool dead;
		public virtual string name { get; set; }
		public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null || o.dead);
		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object o) { if (o) Engine.pending.Add(o); }
		public static void DestroyImmediate(Object o) => Engine.Kill(o);
		/// <summary>
		/// Apart from the check it does nothing, whereas Unity keeps the object alive through scene
		/// loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { if (!o) throw new ArgumentNullException("target"); }
	}

	public class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		public int layer;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Add(typeof(Transform));
			Engine.objs.Add(this);
		}
		internal bool live => activeSelf && (transform.parent == null || transform.parent.gameObject.live);
		internal Component Add(Type t) {
			var c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			comps.Add(c);
			return c;
		}
		/// <summary>
		/// Matches the whole name only; Unity also accepts a path of names separated by slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objs.FirstOrDefault(g => g.name == name && g.live);
		public void SetActive(bool on) { activeSelf = on; Engine.Wake(this); }
		public T GetComponent<T>() where T : Component => comps.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component {
			var c = (T)Add(typeof(T));
			Engine.Wake(this);
			return c;
		}
		public T[] GetComponentsInChildren<T>() => Below<T>().ToArray();
		IEnumerable<T> Below<T>() => comps.OfType<T>().Concat(transform.kids.Where(k => k.gameObject.activeSelf).SelectMany(k => k.gameObject.Below<T>()));
		public void SendMessage(string method) => Send(method, Engine.none, new object[] { null }, 0);
		public void SendMessage(string method, object value, SendMessageOptions options = 0) => Send(method, new[] { value }, Engine.none, options);
		// Each MonoBehaviour's method taking the arguments, else the one taking the other arguments.
		void Send(string method, object[] a, object[] or, SendMessageOptions options) {
			bool got = false;
			foreach (var b in comps.OfType<MonoBehaviour>().ToList()) got |= Engine.Call(b, method, a) || Engine.Call(b, method, or);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string method) => gameObject.SendMessage(method);
		public void SendMessage(string method, object value, SendMessageOptions options = 0) => gameObject.SendMessage(method, value, options);
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field: switching it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool on => !dead && enabled && gameObject.live;
		public void Invoke(string method, float delay) => Engine.invokes.Add((this, method, Time.time + delay));
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.b, this));
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.b, this) && i.m == method);
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		[NonSerialized] internal Transform p;
		[NonSerialized] internal List<Transform> kids = new List<Transform>();
		public Vector3 position {
			// World position here leaves out the parent's scale, which Unity applies.
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : p.rotation.inverse * (value - p.position);
		}
		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : p.rotation.inverse * value;
		}
		public Transform parent {
			get => p;
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				p?.kids.Remove(this);
				p = value;
				p?.kids.Add(this);
				position = pos;
				rotation = rot;
			}
		}
		public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
	}
}
