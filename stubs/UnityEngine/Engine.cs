// Stand-in for the Unity engine, written from the game's calls: the frame, messages, copies and the object registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objs = new List<GameObject>();
		internal static List<Object> pending = new List<Object>();
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly object[] none = { };
		const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static void Update(float seconds) {
			foreach (var b in Behaviours()) if (b.on && !b.started) { b.started = true; Call(b, "Start", none); }
			// Here time and deltaTime ignore timeScale; Unity scales both by it.
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (var i in invokes.Where(i => i.t <= Time.time).OrderBy(i => i.t).ToList()) {
				invokes.Remove(i);
				if (i.b) Call(i.b, i.m, none);
			}
			// Only Start, Invoke and Update run in a frame; LateUpdate and FixedUpdate, which
			// Unity also calls, never run here.
			foreach (var b in Behaviours()) if (b.on && b.started) Call(b, "Update", none);
			var gone = pending.ToList();
			pending.Clear();
			gone.ForEach(Kill);
		}

		internal static void Reset() {
			objs.ToList().ForEach(Kill);
			invokes.Clear();
			pending.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
			QualitySettings.SetQualityLevel(0);
			Screen.width = 1024;
			Screen.height = 768;
			Random.r = new System.Random();
		}

		static List<MonoBehaviour> Behaviours() => objs.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

		// Calls a method of that name (public or not, also inherited) whose parameters take the arguments.
		internal static bool Call(object o, string name, object[] a) {
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters() is var p && p.Length == a.Length && (a.Length == 0 || (a[0] == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(a[0])))) {
						m.Invoke(o, BindingFlags.DoNotWrapExceptions, null, a, null);
						return true;
					}
			return false;
		}

		internal static void Wake(GameObject g) {
			if (!g.live) return;
			// Only Awake is called; OnEnable, which Unity sends after Awake, never runs here.
			foreach (var c in g.comps.ToList()) if (!c.awoken && c) { c.awoken = true; if (c is MonoBehaviour) Call(c, "Awake", none); }
			foreach (Transform k in g.transform) Wake(k.gameObject);
		}

		/// <summary>
		/// Kill marks objects dead and detaches them without calling OnDisable or OnDestroy, which
		/// Unity calls on destroyed objects.
		/// </summary>
		internal static void Kill(Object o) {
			if (!o) return;
			o.dead = true;
			if (o is GameObject g) {
				foreach (Transform k in g.transform) Kill(k.gameObject);
				g.comps.ForEach(c => c.dead = true);
				objs.Remove(g);
				g.transform.p?.kids.Remove(g.transform);
			} else if (o is Component c) c.gameObject.comps.Remove(c);
		}

		internal static Object Clone(Object o, Vector3? position, Quaternion? rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject s = o as GameObject ?? ((Component)o).gameObject, c = Copy(s, map);
			foreach (var kv in map) if (kv.Key is Component) Fields(kv.Key, kv.Value, map);
			c.name = s.name + "(Clone)";
			// The copy's root is always active here, while Unity keeps the active state of the
			// original.
			c.activeSelf = true;
			c.transform.localPosition = position ?? s.transform.position;
			c.transform.localRotation = rotation ?? s.transform.rotation;
			Wake(c);
			return map[o];
		}

		static GameObject Copy(GameObject s, Dictionary<Object, Object> map) {
			var c = new GameObject(s.name) { layer = s.layer, tag = s.tag, activeSelf = s.activeSelf };
			map[s] = c;
			map[s.transform] = c.transform;
			foreach (var k in s.comps) if (!(k is Transform)) map[k] = c.Add(k.GetType());
			foreach (Transform k in s.transform) {
				Transform t = Copy(k.gameObject, map).transform;
				t.p = c.transform;
				c.transform.kids.Add(t);
			}
			return c;
		}

		// Copies what Unity serializes: public or [SerializeField] fields (all of the engine's own), not [NonSerialized].
		static void Fields(object from, object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Engine).Assembly))
						f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			if (v is Array a) {
				var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(Map(a.GetValue(i), map), i);
				return r;
			}
			Type t = v?.GetType();
			if (v is IList l && t.IsGenericType) {
				var r = (IList)Activator.CreateInstance(t);
				foreach (object e in l) r.Add(Map(e, map));
				return r;
			}
			if (t != null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !(v is Delegate)) {
				object r = Activator.CreateInstance(t, true);
				Fields(v, r, map);
				return r;
			}
			return v;
		}
	}
}
