// Stand-in for the Unity engine: a plain replacement with only the members the scripts in src/ call,
// plus the frame loop (Engine) that the host example and the tests step. It renders nothing and has
// no physics; the host example sends the trigger calls itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> Scene = new List<GameObject>();
		public static List<GameObject> Kept = new List<GameObject>();
		public static Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
		public static string SceneName;
		internal static string pending;
		internal static List<(MonoBehaviour b, IEnumerator e, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Reset() {
			Scene.Clear(); Kept.Clear(); routines.Clear(); PlayerPrefs.ints.Clear(); Input.axes.Clear();
			pending = null; Time.timeScale = 1;
		}

		public static IEnumerable<GameObject> All(GameObject g) =>
			new[] { g }.Concat(g.transform.children.SelectMany(c => All(c.gameObject)));

		public static IEnumerable<GameObject> Objects() => Scene.ToList().SelectMany(All);

		public static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		public static object Send(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(target, args);

		static void Awake(GameObject root) {
			foreach (var b in Scripts(All(root))) Send(b, "Awake");
		}

		/// <summary>One frame of the given length: a pending level load, Start (run as a coroutine when it is one), Update, then coroutines.</summary>
		public static void Frame(float seconds) {
			Time.frameCount++;
			if (pending != null) {
				foreach (var g in Scene.Except(Kept).ToList()) Object.Destroy(g);
				SceneName = pending;
				pending = null;
				Scenes[SceneName]();
				foreach (var g in Scene.Except(Kept).ToList()) Awake(g);
			}
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var b in Scripts(Objects()).Where(b => !b.started)) { b.started = true; if (Send(b, "Start") is IEnumerator e) Resume(b, e); }
			foreach (var b in Scripts(Objects())) if (b.gameObject.activeInHierarchy && !b.gameObject.destroyed) Send(b, "Update");
			foreach (var r in routines.ToList()) {
				routines.Remove(r);
				if (r.b.gameObject.destroyed) continue;
				if (r.wait > Time.deltaTime) routines.Add((r.b, r.e, r.wait - Time.deltaTime));
				else Resume(r.b, r.e);
			}
		}

		internal static void Resume(MonoBehaviour b, IEnumerator e) {
			if (e.MoveNext()) routines.Add((b, e, (e.Current as WaitForSeconds)?.seconds ?? 0));
		}

		internal static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			if (parent != null) c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (var k in g.components) {
				var n = (Component)k.Clone();
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (var ch in g.transform.children) Copy(ch.gameObject, c.transform, map);
			return c;
		}

		internal static void Instantiated(GameObject root, Dictionary<Object, Object> map) {
			foreach (var c in map.Values.OfType<Component>())
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
			Awake(root);
		}
	}

	public class Object {
		public string name;

		internal object Clone() => MemberwiseClone();

		/// <summary>Clones the object with its children and components; references into the original's hierarchy lead to the clone's own parts.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// Unity can also clone a single component; this stub throws for anything but a
			// GameObject.
			var c = Engine.Copy((GameObject)original, null, map);
			c.transform.position = position;
			c.transform.rotation = rotation;
			Engine.Instantiated(c, map);
			return c;
		}

		public static void Destroy(Object obj) {
			var g = (GameObject)obj;
			// Unity destroys at the end of the frame and also accepts a component. This removes
			// the object at once and throws for anything but a GameObject.
			if (g.transform.parent == null) Engine.Scene.Remove(g); else g.transform.parent.children.Remove(g.transform);
			foreach (var o in Engine.All(g)) o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) => Engine.Kept.Add((GameObject)target);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool destroyed;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// <summary>A new object goes into the loaded scene; a prefab is taken out of Engine.Scene.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unity also calls OnEnable or OnDisable here; this stub only sets the flag.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		public List<Transform> children = new List<Transform>();
		Transform parent_;

		public Vector3 position {
			// Parent rotation and scale are ignored here, unlike Unity, which applies them.
			get => parent_ == null ? localPosition : parent_.position + localPosition;
			set => localPosition = parent_ == null ? value : value - parent_.position;
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get => parent_;
			set {
				var world = position;
				if (parent_ == null) Engine.Scene.Remove(gameObject); else parent_.children.Remove(this);
				parent_ = value;
				if (value == null) Engine.Scene.Add(gameObject); else value.children.Add(this);
				position = world;
			}
		}

		public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Collider : Component { }

	public class Animator : Component {
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("sound: " + clip.name);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion { }

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogError(object message) => System.Console.WriteLine(message);
	}

	/// <summary>Ints kept for the life of the program; 0 for a missing key.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application {
		/// <summary>The scene is loaded at the end of the frame, that is, before the next one runs.</summary>
		public static void LoadLevel(string name) => Engine.pending = name;

		/// <summary>There is no store app here: the address is printed.</summary>
		public static void OpenURL(string url) => System.Console.WriteLine("open: " + url);
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
