// A plain stand-in for the Unity engine: the members that src/ calls, and Engine, which runs the host's scenes and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using V = System.Numerics.Vector3;
using Q = System.Numerics.Quaternion;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 left = new Vector3 (-1, 0, 0), right = new Vector3 (1, 0, 0);
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static implicit operator V (Vector3 a) { return new V (a.x, a.y, a.z); }
		public static implicit operator Vector3 (V a) { return new Vector3 (a.X, a.Y, a.Z); }
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static implicit operator Q (Quaternion a) { return new Q (a.x, a.y, a.z, a.w); }
		public static implicit operator Quaternion (Q a) { return new Quaternion { x = a.X, y = a.Y, z = a.Z, w = a.W }; }
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Vector3 point; }
	public class Collision { }
	public class AsyncOperation { }
	public enum KeyCode { None, Escape }

	public static class Time { public static float deltaTime, time; }

	public static class Input {
		public static KeyCode key;
		public static int up = -1;
		public static Vector3 mousePosition;
		public static bool GetKeyDown (KeyCode k) { return k == key; }
		public static bool GetMouseButtonUp (int b) { return b == up; }
	}

	public static class Random {
		static System.Random r = new System.Random ();
		public static int Range (int min, int max) { return r.Next (min, max); }
	}

	public static class Physics {
		/// <summary>
		/// In this stub the ray ignores colliders: it always reports a hit on the ground below the
		/// ray origin and succeeds when the origin is no higher than maxDistance, whereas Unity
		/// casts the ray against the scene's colliders.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { point = new Vector3 (ray.origin.x, 0, ray.origin.z) };
			return ray.origin.y <= maxDistance;
		}
	}

	public static class Application {
		public static string loadedLevelName, next, url;
		public static bool quit;
		public static void LoadLevel (string name) { next = name; }
		public static AsyncOperation LoadLevelAsync (string name) { next = name; return new AsyncOperation (); }
		public static void Quit () { quit = true; }
		public static void OpenURL (string u) { url = u; }
	}

	public class Object {
		/// <summary>
		/// This stub handles only whole GameObjects, so passing a component fails the cast here,
		/// while Unity's Destroy also removes a single component.
		/// </summary>
		public static void Destroy (Object obj, float t) { ((GameObject)obj).dies = Time.time + t; }
	}

	public class GameObject : Object {
		public string name;
		public bool activeSelf = true;
		internal float dies = float.MaxValue;
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; transform = AddComponent<Transform> (); Engine.objects.Add (this); }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () { var c = new T { gameObject = this }; components.Add (c); return c; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name); }
		public void SendMessage (string method, object value = null) {
			foreach (var c in components.OfType<MonoBehaviour> ().ToArray ()) c.Call (method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Q.Identity;
		public void LookAt (Vector3 point) {
			V d = point - (V)position;
			rotation = Q.CreateFromYawPitchRoll (MathF.Atan2 (d.X, d.Z), MathF.Atan2 (-d.Y, MathF.Sqrt (d.X * d.X + d.Z * d.Z)), 0);
		}
		public void Translate (Vector3 v) { position = (V)position + V.Transform (v, rotation); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>
		/// This stub runs the routine only up to its first yield, unlike Unity, which keeps
		/// resuming it on later frames.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { routine.MoveNext (); }
		internal void Call (string method, object value = null) {
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length > 0 ? new[] { value } : null);
		}
	}

	public class Camera : Component {
		/// <summary>
		/// This stub returns the first object that has a Camera, where Unity returns the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); } }
		public Ray ScreenPointToRay (Vector3 p) { return new Ray { origin = new Vector3 (p.x, transform.position.y, p.y) }; }
	}

	public class Collider : Component {
		public float radius = 1;
		internal HashSet<Collider> touching = new HashSet<Collider> ();
	}

	public class Animator : Component {
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public void SetBool (string name, bool value) { parameters[name] = value; }
	}

	/// <summary>
	/// This agent walks in a straight line to its destination, where Unity plans a path over the
	/// baked navigation mesh.
	/// </summary>
	public class NavMeshAgent : Component {
		public float speed;
		bool stopped, path;
		Vector3 destination;
		public float remainingDistance { get { return path ? V.Distance (transform.position, destination) : 0; } }
		public bool SetDestination (Vector3 target) { destination = target; return path = true; }
		public void ResetPath () { path = false; }
		public void Stop () { stopped = true; }
		public void Resume () { stopped = false; }
		internal void Step () {
			if (!path || stopped) return;
			float step = speed * Time.deltaTime, left = remainingDistance;
			if (left <= step) { transform.position = destination; path = false; }
			else transform.position = V.Lerp (transform.position, destination, step / left);
		}
	}

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<string> build;

		public static void Load (string name) {
			objects.Clear ();
			Application.loadedLevelName = name;
			build (name);
			Run (false);
		}

		public static void Frame (float dt) {
			Time.deltaTime = dt;
			Time.time += dt;
			var live = objects.Where (o => o.activeSelf).ToList ();
			foreach (var o in live) o.GetComponent<NavMeshAgent> ()?.Step ();
			var cs = live.Select (o => o.GetComponent<Collider> ()).Where (c => c != null).ToList ();
			foreach (var a in cs) foreach (var b in cs) {
				if (a == b) continue;
				bool near = V.Distance (a.transform.position, b.transform.position) < a.radius + b.radius;
				if (!near) a.touching.Remove (b);
				else if (a.touching.Add (b)) a.gameObject.SendMessage ("OnTriggerEnter", b);
			}
			Run (true);
			objects.RemoveAll (o => o.dies <= Time.time);
			Input.key = KeyCode.None;
			Input.up = -1;
			var next = Application.next;
			Application.next = null;
			if (next != null) Load (next);
		}

		static void Run (bool update) {
			foreach (var o in objects.Where (o => o.activeSelf).ToArray ())
				foreach (var c in o.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (!c.started) { c.started = true; c.Call ("Start"); }
					if (update) c.Call ("Update");
				}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
