// Stand-in for the Unity engine (UnityEngine): renderers, sound, cameras and plain box physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Shader : Object { }
	public class Texture2D : Object { }
	public class Mesh : Object { }
	public class AudioClip : Object { }
	public class Material : Object {
		public Shader shader;
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public Material[] sharedMaterials;
		internal bool wasVisible;

		// The renderer draws the transform's unit box; its world bounds are the box's extents.
		internal bool SeenBy (Camera cam) {
			Box box = new Box(transform);
			Vector3 c = Quaternion.Inverse(cam.transform.rotation) * (box.center - cam.transform.position);
			float h = cam.orthographicSize, w = h * cam.aspect;
			return Math.Abs(c.x) <= w + box.Extent(0) && Math.Abs(c.y) <= h + box.Extent(1);
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	// The speaker's part: playing a clip prints it.
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play () {
			Console.WriteLine("[sound] " + (clip != null ? clip.name : name));
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main {
			get { return Host.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		internal float aspect { get { return rect.width * Screen.width / (rect.height * Screen.height); } }

		public Ray ScreenPointToRay (Vector3 position) {
			float vx = (position.x / Screen.width - rect.x) / rect.width, vy = (position.y / Screen.height - rect.y) / rect.height;
			float h = orthographicSize, w = h * aspect;
			Vector3 local = new Vector3((vx * 2f - 1f) * w, (vy * 2f - 1f) * h, 0f);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = orthographicSize, w = h * aspect;
			float vx = local.x / w * 0.5f + 0.5f, vy = local.y / h * 0.5f + 0.5f;
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, local.z);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void MovePosition (Vector3 position) { transform.position = position; }
	}

	// A collider is the transform's unit box.
	public class Collider : Component {
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	// A world-space box: centre and its three half-axes.
	struct Box {
		public Vector3 center;
		public Vector3[] axes;

		public Box (Transform t) {
			Vector3 s = t.lossyScale * 0.5f;
			Quaternion r = t.rotation;
			center = t.position;
			axes = new[] { r * new Vector3(s.x, 0f, 0f), r * new Vector3(0f, s.y, 0f), r * new Vector3(0f, 0f, s.z) };
		}

		// Half the box's extent along a world axis (0 x, 1 y, 2 z).
		public float Extent (int axis) {
			return axes.Sum(a => Math.Abs(axis == 0 ? a.x : axis == 1 ? a.y : a.z));
		}

		public float Radius (Vector3 n) {
			return axes.Sum(a => Math.Abs(Vector3.Dot(a, n)));
		}
	}

	public static class Physics {
		// Separating axes in the plane of play, plus the z range: true where the boxes overlap, with the
		// normal of least overlap pointing from b toward a, and that overlap's depth.
		internal static bool Overlap (Collider a, Collider b, out Vector3 normal, out float least) {
			Box p = new Box(a.transform), q = new Box(b.transform);
			Vector3 d = p.center - q.center;
			normal = Vector3.zero;
			least = float.MaxValue;
			if (Math.Abs(d.z) >= p.Extent(2) + q.Extent(2)) return false;
			foreach (Vector3 axis in p.axes.Take(2).Concat(q.axes.Take(2))) {
				Vector3 n = new Vector3(axis.x, axis.y, 0f).normalized;
				if (n.magnitude < 0.5f) continue;
				float depth = p.Radius(n) + q.Radius(n) - Math.Abs(Vector3.Dot(d, n));
				if (depth <= 0f) return false;
				if (depth < least) {
					least = depth;
					normal = Vector3.Dot(d, n) < 0f ? n * -1f : n;
				}
			}
			return true;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Host.Live<Collider>()) {
				Box box = new Box(c.transform);
				float near = 0f, far = maxDistance;
				bool miss = false;
				foreach (Vector3 a in box.axes) {
					float len2 = Vector3.Dot(a, a);
					if (len2 < 1e-12f) { miss = true; break; }
					float o = Vector3.Dot(ray.origin - box.center, a) / len2, v = Vector3.Dot(ray.direction, a) / len2;
					if (Math.Abs(v) < 1e-9f) {
						if (Math.Abs(o) > 1f) { miss = true; break; }
						continue;
					}
					float t1 = (-1f - o) / v, t2 = (1f - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!miss && near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape, Menu, Home }

	public static class Input {
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
	}

	public static class Time {
		internal static bool inFixedStep;
		public static float timeScale = 1f;
		public static float deltaTime { get { return inFixedStep ? Host.FixedStep : Host.FrameTime * timeScale; } }
	}

	public static class Screen {
		public static int width = 720;
		public static int height = 1280;
	}

	public static class SystemInfo {
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		// Loads at the end of the frame, through the host's scene loader.
		public static void LoadLevel (string name) { Host.pendingLevel = name; }
		public static void Quit () { Host.HasQuit = true; }
		public static void OpenURL (string url) { Console.WriteLine("[open] " + url); }
	}
}
