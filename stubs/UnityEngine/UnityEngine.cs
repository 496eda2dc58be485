// A plain stand-in for the Unity engine, not the engine: the frame and the members that are called.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Rotation = System.Numerics.Quaternion;
using Direction = System.Numerics.Vector3;

namespace UnityEngine;

public static class Engine {
	internal static List<GameObject> objects = new ();
	internal static List<Object> destroyed = new ();
	internal static string level;
	static Dictionary<IEnumerator, float> coroutines = new ();
	static HashSet<(Collider, Collider)> touching = new ();
	static float time;

	// Starts an empty scene.
	public static void Clear () {
		objects.Clear ();
		coroutines.Clear ();
		level = null;
	}

	// One frame: Start, Update, the coroutines that are due, Rigidbodies moved, then contacts.
	public static void Step (float deltaTime) {
		Time.deltaTime = deltaTime;
		time += deltaTime;
		// Only Start and Update are called here. Start runs in the frame a behaviour is first
		// found enabled. Unlike Unity, Awake, OnEnable, FixedUpdate and LateUpdate are never
		// called.
		List<MonoBehaviour> enabled = All<MonoBehaviour> ().Where (b => b.enabled).ToList ();
		foreach (MonoBehaviour b in enabled.Where (b => !b.started)) {
			b.started = true;
			Call (b, "Start", null);
		}
		foreach (MonoBehaviour b in enabled.Where (b => b.enabled))
			Call (b, "Update", null);
		foreach (IEnumerator routine in coroutines.Where (c => c.Value <= time).Select (c => c.Key).ToList ()) {
			coroutines.Remove (routine);
			Resume (routine);
		}
		// A Rigidbody here only moves by its velocity. Unlike Unity's default, there is no
		// gravity, and there is no collision response, so bodies pass through each other.
		foreach (Rigidbody r in All<Rigidbody> ())
			r.transform.position += r.velocity * deltaTime;
		Contacts ();
		// Only GameObjects leave the scene. Unlike Unity, a destroyed Component stays in its
		// object's list and keeps running.
		objects.RemoveAll (destroyed.Contains);
		destroyed.Clear ();
		if (level != null) {
			Application.loadedLevelName = level;
			Clear ();
		}
	}

	// OnTriggerEnter in the first frame of an overlap with a trigger, else OnCollisionStay each frame.
	static void Contacts () {
		List<Collider> colliders = All<Collider> ().ToList ();
		HashSet<(Collider, Collider)> now = new ();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				Vector3 p = a.transform.position, q = b.transform.position, s = a.transform.localScale + b.transform.localScale;
				if (System.MathF.Abs (p.x - q.x) >= s.x / 2 || System.MathF.Abs (p.y - q.y) >= s.y / 2 || System.MathF.Abs (p.z - q.z) >= s.z / 2)
					continue;
				// Unlike Unity, where at least one of the pair must have a Rigidbody, contacts
				// here need none on either side.
				if (!a.isTrigger && !b.isTrigger) {
					Send (a.gameObject, "OnCollisionStay", new Collision ());
					Send (b.gameObject, "OnCollisionStay", new Collision ());
				} else if (now.Add ((a, b)) && !touching.Contains ((a, b))) {
					Send (a.gameObject, "OnTriggerEnter", b);
					Send (b.gameObject, "OnTriggerEnter", a);
				}
			}
		touching = now;
	}

	internal static IEnumerable<GameObject> Active () => objects.Where (g => g.activeSelf);
	internal static IEnumerable<T> All<T> () => Active ().SelectMany (g => g.components.OfType<T> ());

	// By name, as the engine sends messages: a method that takes no parameter is called too.
	internal static void Send (GameObject target, string name, object value) {
		foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ())
			Call (b, name, value);
	}
	static void Call (MonoBehaviour b, string name, object value) {
		MethodInfo method = Method (b, name);
		method?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
	}
	internal static MethodInfo Method (MonoBehaviour b, string name) => b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	internal static void Resume (IEnumerator routine) {
		if (routine.MoveNext ())
			coroutines[routine] = time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
	}
}

public class Object {
	public virtual string name { get; set; }

	// Takes effect at the end of the frame.
	public static void Destroy (Object obj) => Engine.destroyed.Add (obj);
}

public class GameObject : Object {
	public string tag;
	public bool activeSelf { get; private set; } = true;
	public Transform transform;
	internal List<Component> components = new ();

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}
	public GameObject gameObject => this;

	public void SetActive (bool value) => activeSelf = value;
	public T AddComponent<T> () where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add (component);
		return component;
	}
	public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
	/// <summary>
	/// Unlike Unity, which goes on up through the ancestors, only this object's behaviours get the
	/// call.
	/// </summary>
	public void SendMessageUpwards (string methodName) => Engine.Send (this, methodName, null);
	public static GameObject Find (string name) => Engine.Active ().FirstOrDefault (g => g.name == name);
	/// <summary>
	/// An unknown tag gives null here, unlike Unity, which throws for a tag that is not defined.
	/// </summary>
	public static GameObject FindWithTag (string tag) => FindGameObjectWithTag (tag);
	public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
	public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Active ().Where (g => g.tag == tag).ToArray ();
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	public Rigidbody rigidbody => GetComponent<Rigidbody> ();
	public Animation animation => GetComponent<Animation> ();

	public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Engine.Method (this, methodName).Invoke (this, null));
	// Runs to its first yield at once, as in the engine.
	public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
	public static void print (object message) => Debug.Log (message);
}

public class Transform : Component {
	public Vector3 position;
	public Vector3 localScale = new (1, 1, 1);
	Rotation rotation = Rotation.Identity;

	// Degrees about the local axes: z, then x, then y, as in the engine.
	public void Rotate (float x, float y, float z) {
		float radians = System.MathF.PI / 180;
		rotation *= Rotation.CreateFromYawPitchRoll (y * radians, x * radians, z * radians);
	}
	public Vector3 TransformDirection (Vector3 d) {
		Direction v = Direction.Transform (new Direction (d.x, d.y, d.z), rotation);
		return new Vector3 (v.X, v.Y, v.Z);
	}
}

public class Rigidbody : Component {
	public Vector3 velocity, centerOfMass;
}

// The box is the object's position with its localScale as size.
public class Collider : Component {
	public bool isTrigger;
}
public class WheelCollider : Collider { }
public class Collision { }

public struct Ray {
	public Vector3 origin, direction;
}

public struct RaycastHit {
	public Collider collider;
	public Transform transform => collider.transform;
}

public static class Physics {
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) => Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
	// The nearest active box along a unit direction; a box that holds the origin is not hit.
	public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
		hitInfo = new RaycastHit ();
		foreach (Collider c in Engine.All<Collider> ()) {
			Vector3 p = c.transform.position, s = c.transform.localScale;
			float near = float.NegativeInfinity, far = maxDistance;
			Slab (origin.x, direction.x, p.x, s.x, ref near, ref far);
			Slab (origin.y, direction.y, p.y, s.y, ref near, ref far);
			Slab (origin.z, direction.z, p.z, s.z, ref near, ref far);
			if (near >= 0 && near <= far) {
				hitInfo.collider = c;
				maxDistance = near;
			}
		}
		return hitInfo.collider != null;
	}
	static void Slab (float origin, float direction, float centre, float size, ref float near, ref float far) {
		float t1 = (centre - size / 2 - origin) / direction, t2 = (centre + size / 2 - origin) / direction;
		near = System.MathF.Max (near, System.MathF.Min (t1, t2));
		far = System.MathF.Min (far, System.MathF.Max (t1, t2));
	}
}

public class Camera : Behaviour {
	// One pixel to a world unit from the camera's position, along its forward.
	public Ray ScreenPointToRay (Vector3 position) => new Ray { origin = transform.position + position, direction = transform.TransformDirection (Vector3.forward) };
}

public class Animation : Behaviour {
	string clip;
	/// <summary>
	/// The last name given to Play counts as playing until the next Play, unlike Unity, where a
	/// clip that does not loop stops at its end.
	/// </summary>
	public void Play (string animation) => clip = animation;
	public bool IsPlaying (string name) => clip == name;
}

public class Sprite : Object { }

public class SpriteRenderer : Component {
	public Color color = new (1, 1, 1, 1);
	public Sprite sprite;
}

public static class Resources {
	// A Sprite named after the file where Resources/<path>.png is in the program's folder, else null.
	public static Object Load (string path, System.Type type) {
		string file = Path.Combine (System.AppContext.BaseDirectory, "Resources", path + ".png");
		return File.Exists (file) ? new Sprite { name = Path.GetFileName (path) } : null;
	}
}

public struct Vector2 {
	public float x, y;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new (0, 1, 0);
	public static Vector3 forward => new (0, 0, 1);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a) => new (-a.x, -a.y, -a.z);
	public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
	public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red => new (1, 0, 0, 1);
}

public enum KeyCode { I }
public enum TouchPhase { Began, Stationary, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	// The host sets the keys held and the touches of the frame.
	public static List<KeyCode> held = new ();
	public static Touch[] touches = new Touch[0];
	public static int touchCount => touches.Length;
	public static bool GetKey (KeyCode key) => held.Contains (key);
	public static Touch GetTouch (int index) => touches[index];
}

public static class PlayerPrefs {
	static Dictionary<string, object> prefs = new ();
	public static void SetInt (string key, int value) => prefs[key] = value;
	public static int GetInt (string key) => prefs.GetValueOrDefault (key) is int value ? value : 0;
	public static void SetString (string key, string value) => prefs[key] = value;
	public static string GetString (string key) => prefs.GetValueOrDefault (key) as string ?? "";
	public static void DeleteAll () => prefs.Clear ();
}

public static class Application {
	// The host sets the scene's index.
	public static int loadedLevel;
	public static string loadedLevelName;
	// The scene ends at the end of the frame.
	public static void LoadLevel (string name) => Engine.level = name;
}

public static class Time {
	public static float deltaTime { get; internal set; }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) => this.seconds = seconds;
}

public static class Debug {
	public static void Log (object message) => System.Console.WriteLine (message);
	// There is no renderer: draws nothing.
	public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
}

public class HideInInspector : System.Attribute { }
