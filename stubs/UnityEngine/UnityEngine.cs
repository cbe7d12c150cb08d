// Stand-in for the Unity engine, the host program, which is not rebuilt here. It holds only the
// members that the game's scripts, the example and the tests call, each doing its real work on a
// scene of live GameObjects kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Copies a GameObject with its children and components. A field that points at a part of
		/// the original points at the same part of the copy; the copy has no parent.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<Component> components = new List<Component> ();
			GameObject copy = copyTree ((GameObject) original, null, map, components);
			foreach (Component c in components) {
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						f.SetValue (map [c], v is Object o && map.ContainsKey (o) ? map [o] : v);
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject copyTree (GameObject original, Transform parent, Dictionary<Object, Object> map, List<Component> components) {
			GameObject copy = new GameObject (original.name);
			copy.SetActive (original.activeSelf);
			copy.transform.SetParent (parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components) {
				if (c is Transform)
					continue;
				map [c] = copy.add (c.GetType ());
				components.Add (c);
			}
			foreach (Transform child in original.transform.children)
				copyTree (child.gameObject, copy.transform, map, components);
			return copy;
		}

		/// <summary>Takes a GameObject and all its children out of the scene.</summary>
		public static void Destroy (Object obj) {
			GameObject g = (GameObject) obj;
			GameObject.scene.Remove (g);
			foreach (Transform child in g.transform.children)
				Destroy (child.gameObject);
		}

		/// <summary>Every live GameObject of type T, or every component of type T on one.</summary>
		public static T[] FindObjectsOfType<T> () where T : Object {
			List<T> found = new List<T> ();
			foreach (GameObject g in GameObject.scene) {
				if (g is T t)
					found.Add (t);
				foreach (Component c in g.components)
					if (c is T tc)
						found.Add (tc);
			}
			return found.ToArray ();
		}
	}

	public class GameObject : Object {

		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			add (typeof (Transform));
			scene.Add (this);
		}

		public Transform transform { get { return (Transform) components [0]; } }
		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>The first component of type T, or null where there is none.</summary>
		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T AddComponent<T> () where T : Component {
			return (T) add (typeof (T));
		}

		internal Component add (Type type) {
			Component c = (Component) Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>Calls the method of that name, with no arguments, on every component that has one.</summary>
		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Renderer : Component {

		public Material material;
	}

	public class Material : Object {
	}

	/// <summary>
	/// Holds its place relative to its parent; position and rotation are the world values worked
	/// out through the parents.
	/// </summary>
	public class Transform : Component {

		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 localPosition;
		internal Quaternion localRotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.toWorld (localPosition); }
			set { localPosition = parent == null ? value : parent.toLocal (value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : multiply (parent.rotation, localRotation); }
			set { localRotation = parent == null ? value : multiply (inverse (parent.rotation), value); }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		/// <summary>Moves this under p, keeping its world position and rotation.</summary>
		public void SetParent (Transform p) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = worldPosition;
			rotation = worldRotation;
		}

		// A point given in this transform's space, in world space.
		Vector3 toWorld (Vector3 p) {
			Vector3 v = rotate (localRotation, new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z));
			v = new Vector3 (v.x + localPosition.x, v.y + localPosition.y, v.z + localPosition.z);
			return parent == null ? v : parent.toWorld (v);
		}

		// A world point, in this transform's space.
		Vector3 toLocal (Vector3 world) {
			Vector3 p = parent == null ? world : parent.toLocal (world);
			Vector3 v = rotate (inverse (localRotation), new Vector3 (p.x - localPosition.x, p.y - localPosition.y, p.z - localPosition.z));
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		static Quaternion multiply (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		static Quaternion inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		static Vector3 rotate (Quaternion q, Vector3 v) {
			Quaternion r = multiply (multiply (q, new Quaternion (v.x, v.y, v.z, 0)), inverse (q));
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ", " + w + ")";
		}
	}

	public static class Mathf {

		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public static class Debug {

		/// <summary>Writes the message to standard output.</summary>
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {

	// Keeps the namespace, which the scripts import and use nothing of.
	internal class Placeholder {
	}
}
