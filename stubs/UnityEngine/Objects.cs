// Stand-in for the Unity engine (UnityEngine): objects, components and the parent/child transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		// Identity, matching GetHashCode, so that sets and dictionaries of objects keep them apart.
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = Host.Copy(source, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy (Object obj) {
			if (obj != null) Host.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.transform.Root().gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject go in Host.objects) {
				if (go.activeInHierarchy && go.GetComponent(typeof(T)) is T found) return found;
			}
			return null;
		}

		internal Object Clone () { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive (bool value) {
			active = value;
			if (activeInHierarchy) {
				foreach (Transform t in transform.Subtree()) Host.Wake(t.gameObject);
			}
		}

		internal Component Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(need.type) == null) AddComponent(need.type);
			}
			Component c = Attach((Component)Activator.CreateInstance(type));
			Host.Wake(this);
			return c;
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}
		public T GetComponent<T> () where T : class { return GetComponent(typeof(T)) as T; }
		public T[] GetComponents<T> () where T : class { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T> () where T : class {
			foreach (Transform t in transform.Subtree()) {
				if (t.gameObject.GetComponent<T>() is T found) return found;
			}
			return null;
		}

		// Find and FindGameObjectsWithTag see active objects only, oldest first.
		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		// Unity keeps this on Behaviour, Renderer and Collider; every component carries it here.
		public bool enabled = true;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Advance()) Host.coroutines.Add(c);
			return c;
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		internal Transform Root () { return parent == null ? this : parent.Root(); }
		internal IEnumerable<Transform> Subtree () {
			yield return this;
			foreach (Transform child in children.ToArray()) {
				foreach (Transform t in child.Subtree()) yield return t;
			}
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int wakeFrame;

		// Runs to the next yield; false once the routine has ended.
		internal bool Advance () {
			if (!routine.MoveNext()) return false;
			wakeFrame = Host.frame + 1;
			wakeAt = routine.Current is WaitForSeconds w ? Host.time + w.seconds : 0.0;
			return true;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute {
		public readonly string menuItem;
		public ContextMenu (string menuItem) { this.menuItem = menuItem; }
	}
}
