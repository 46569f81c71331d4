// A stand-in for the Unity engine, not the engine: it holds only what the game's scripts call, and does for
// real what they rely on (the frame loop with Start and Update, triggers, Destroy, Instantiate, tags, input
// and time). Engine is the host's side: it makes objects live and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// Equals stays by reference; only == and != see a destroyed object as null.
#pragma warning disable CS0660, CS0661
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			if ((object)b == null) {
				return (object)a == null || a.destroyed;
			}
			if ((object)a == null) {
				return b.destroyed;
			}
			return (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		public override string ToString() {
			return name;
		}

		public static T Instantiate<T>(T original) where T : Object {
			GameObject clone = Clone(original as GameObject);
			Engine.Add(clone);
			return clone as T;
		}

		// Public fields of numbers, strings, vectors and engine objects are copied; the others start fresh.
		static GameObject Clone(GameObject original) {
			GameObject clone = new GameObject(original.name) { tag = original.tag };
			foreach (Component c in original.components) {
				Component copy = c is Transform ? clone.transform : (Component)Activator.CreateInstance(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields()) {
					if (f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType)) {
						f.SetValue(copy, f.GetValue(c));
					}
				}
				copy.gameObject = clone;
				if (copy != clone.transform) {
					clone.components.Add(copy);
				}
			}
			foreach (Transform child in original.transform.children) {
				Clone(child.gameObject).transform.SetParent(clone.transform);
			}
			return clone;
		}

		// Takes effect at the end of the frame, children included.
		public static void Destroy(GameObject obj) {
			Engine.dying.Add(obj);
			foreach (Transform child in obj.transform.children) {
				Destroy(child.gameObject);
			}
		}
	}

#pragma warning restore CS0660, CS0661

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public T GetComponentInChildren<T>() where T : Component {
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) {
			this.parent = parent;
			parent.children.Add(this);
		}
		// A child's x offset is mirrored while its parent's localScale.x is -1.
		public Vector3 position {
			get {
				if (parent == null) {
					return localPosition;
				}
				Vector3 p = parent.position;
				return new Vector3(p.x + localPosition.x * parent.localScale.x, p.y + localPosition.y, p.z + localPosition.z);
			}
			set {
				localPosition = value;
				if (parent != null) {
					Vector3 p = parent.position;
					localPosition = new Vector3((value.x - p.x) * parent.localScale.x, value.y - p.y, value.z - p.z);
				}
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public class Camera : Component {
		public float orthographicSize;
		public float aspect;
	}

	// Keeps what it was given, so that the state can be read.
	public class Animator : Component {
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public List<string> triggers = new List<string>();

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}
		public void SetTrigger(string name) {
			triggers.Add(name);
		}
	}

	// An extent along x, centred on the object.
	public class Collider2D : Component {
		public float width = 1;
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode { A, D }

	// The host sets what is held in each frame: keys and buttons by name, and axes.
	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> heldBefore = new HashSet<string>();

		public static bool GetButton(string name) {
			return held.Contains(name);
		}
		public static bool GetButtonDown(string name) {
			return held.Contains(name) && !heldBefore.Contains(name);
		}
		public static bool GetKey(KeyCode key) {
			return held.Contains(key.ToString());
		}
		public static float GetAxis(string name) {
			return axes.TryGetValue(name, out float value) ? value : 0;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		// The scene last loaded; the host ends the game when there is one.
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
	}

	public static class Engine {
		// The live objects, children included; a template handed to Instantiate is not among them.
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();

		public static void Add(params GameObject[] roots) {
			foreach (GameObject root in roots) {
				scene.Add(root);
				Add(root.transform.children.Select(c => c.gameObject).ToArray());
			}
		}

		// Empties the scene, the input and the loaded scene's name.
		public static void Reset() {
			scene.Clear();
			dying.Clear();
			touching.Clear();
			Input.held.Clear();
			Input.axes.Clear();
			Input.heldBefore.Clear();
			Application.loadedLevelName = null;
		}

		// Start for the scripts not yet started, triggers, Update for all, then what was destroyed goes.
		public static void Frame() {
			List<MonoBehaviour> scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start");
			}
			Trigger();
			foreach (MonoBehaviour s in scripts) {
				Call(s, "Update");
			}
			foreach (GameObject g in dying) {
				g.destroyed = true;
				scene.Remove(g);
			}
			dying.Clear();
			Input.heldBefore = new HashSet<string>(Input.held);
		}

		// Colliders under two different roots that start to overlap along x enter, and exit when they part.
		static void Trigger() {
			List<Collider2D> colliders = scene.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
			List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (Root(a.transform) != Root(b.transform) && Math.Abs(a.transform.position.x - b.transform.position.x) < (a.width + b.width) / 2) {
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in now.Except(touching)) {
				Message(a, "OnTriggerEnter2D", b);
				Message(b, "OnTriggerEnter2D", a);
			}
			// A destroyed object leaves no exit behind.
			foreach ((Collider2D a, Collider2D b) in touching.Except(now).Where(p => p.Item1.gameObject != null && p.Item2.gameObject != null)) {
				Message(a, "OnTriggerExit2D", b);
				Message(b, "OnTriggerExit2D", a);
			}
			touching = now;
		}

		static Transform Root(Transform t) {
			return t.parent == null ? t : Root(t.parent);
		}

		static void Message(Collider2D to, string message, Collider2D other) {
			foreach (MonoBehaviour s in to.gameObject.components.OfType<MonoBehaviour>()) {
				Call(s, message, other);
			}
		}

		// Calls the script's method of that name, private or not, as the engine does.
		static void Call(MonoBehaviour s, string message, params object[] args) {
			s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
