// Stand-in for the Unity engine, not the engine: only what the game's scripts and the example call.
// Objects, components, the frame loop (Awake, OnEnable, Start, Update), Invoke, coroutines and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Deep copy of a GameObject with its children and components; fields that point inside the
		/// copied tree are pointed at the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub; Unity also instantiates a component
			// and returns the copy's matching component.
			GameObject copy = ((GameObject)original).copy(map);
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object n)) {f.SetValue(c, n);}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.wake(copy.behaviours());
			return copy;
		}

		internal Object clone () {
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating calls nothing here, unlike Unity, which sends OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			if (active == value) {return;}
			active = value;
			if (active) {Host.wake(behaviours());}
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { owner = this };
			components.Add(c);
			if (c is MonoBehaviour b) {Host.wake(new[] {b});}
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Inactive objects are searched too in this stub, while Unity's default skips components
		/// on inactive objects.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T>();
			if (found != null) {return found;}
			foreach (Transform child in transform.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) {return found;}
			}
			return default;
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the named method, private too, on each of this object's scripts that has it.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			// A method name that no script has is ignored silently here, while Unity's default
			// logs an error for a message without a receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				Host.call(b, methodName, value);
			}
		}

		internal IEnumerable<MonoBehaviour> behaviours () {
			return components.OfType<MonoBehaviour>().Concat(transform.children.SelectMany(c => c.gameObject.behaviours()));
		}

		internal GameObject copy (Dictionary<Object, Object> map) {
			GameObject go = new GameObject(name) { tag = tag, active = active };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			go.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => c != transform)) {
				Component n = (Component)c.clone();
				n.owner = go;
				n.copied();
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in transform.children) {
				Transform t = child.gameObject.copy(map).transform;
				t.parentTo(go.transform);
			}
			return go;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }

		public bool CompareTag (string tag) {
			return owner.tag == tag;
		}

		public T GetComponent<T> () {
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () {
			return owner.GetComponentInChildren<T>();
		}

		internal virtual void copied () {
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting enabled here only changes the field, while Unity also calls OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add((this, methodName, Host.time + time));
		}

		public void CancelInvoke (string methodName) {
			Host.invokes.RemoveAll(i => i.who == this && i.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.resume(routine);
		}

		public static void print (object message) {
			Debug.Log(message);
		}

		internal override void copied () {
			awake = false;
			started = false;
		}
	}

	public class Transform : Component {
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

		/// <summary>
		/// This stub's rotation is the local one, ignoring parents, unlike Unity's world rotation.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }

		public Vector3 position {
			// Only parent positions are added, ignoring parent rotation and scale, unlike Unity.
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get => up;
			set {
				Vector3 kept = position;
				parentTo(value);
				position = kept;
			}
		}

		internal void parentTo (Transform value) {
			up?.children.Remove(this);
			up = value;
			up?.children.Add(this);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's side of the engine: the scene builders, the frame loop, touches, and what was
	/// played and logged for the host to show.
	/// </summary>
	public static class Host {
		public const float frameTime = 1f / 60f;
		static int frame;
		public static float time => frame * frameTime;
		public static string scene;
		internal static string levelToLoad;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<string> log = new List<string>();
		internal static readonly List<(MonoBehaviour who, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();

		/// <summary>
		/// Drops the scene's objects, pending Invokes and coroutines, and builds the named scene.
		/// </summary>
		public static void Load (string name) {
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			Physics2D.contacts.Clear();
			levelToLoad = null;
			scene = name;
			scenes[name]();
		}

		/// <summary>
		/// Takes a built object and its children out of the scene: a prefab neither updates nor is found.
		/// </summary>
		public static void Prefab (GameObject root) {
			objects.Remove(root);
			foreach (Transform child in root.transform.children) {Prefab(child.gameObject);}
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds / frameTime); i++) {Step();}
		}

		public static void Step () {
			frame++;
			Physics2D.step(frameTime);
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started).ToList()) {
				if (!b.enabled || !b.gameObject.activeInHierarchy) {continue;}
				b.started = true;
				call(b, "Start");
			}
			foreach (MonoBehaviour b in live) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {call(b, "Update");}
			}
			foreach (var i in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList()) {
				if (invokes.Remove(i)) {call(i.who, i.method);}
			}
			foreach (var r in routines.Where(r => r.due <= time).ToList()) {
				routines.Remove(r);
				resume(r.routine);
			}
			if (levelToLoad != null) {Load(levelToLoad);}
		}

		internal static void resume (IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static void wake (IEnumerable<MonoBehaviour> list) {
			foreach (MonoBehaviour b in list.ToList()) {
				if (!b.gameObject.activeInHierarchy) {continue;}
				if (!b.awake) {
					b.awake = true;
					call(b, "Awake");
				}
				if (b.enabled) {call(b, "OnEnable");}
			}
		}

		/// <summary>
		/// Calls a script's method by name, private too, if it has one; a fault in it is thrown on.
		/// </summary>
		internal static void call (MonoBehaviour b, string method, object value = null) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {return;}
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new[] {value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, p[0].ParameterType) : value};
			try {
				m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Application {
		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Host.levelToLoad = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Host.log.Add(message?.ToString());
		}
	}

	/// <summary>
	/// Kept in a file in the working directory, so a choice lasts to the next start.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> all => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt (string key) {
			return all.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			prefs = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState (int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next(min, max);
		}

		/// <summary>
		/// Both bounds are included.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * generator.Next(0x1000001) / 0x1000000;
		}
	}
}
