// Stand-in for the Unity engine: the members the scripts call, with scenes, frames, coroutines and Invokes on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		internal Object Clone () {
			return (Object) MemberwiseClone ();
		}

		public static GameObject Instantiate (GameObject original) {
			var map = new Dictionary<Object, Object> ();
			GameObject copy = original.Copy (map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				foreach (FieldInfo f in o.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue (o) is Object v && map.ContainsKey (v))
						f.SetValue (o, map [v]);
			Engine.Awake (copy);
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once here, unlike Unity, which delays it until after the
		/// current update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			GameObject g = (GameObject) obj;
			if (g.transform.parent)
				g.transform.parent.children.Remove (g.transform);
			Engine.roots.Remove (g);
			foreach (GameObject d in g.Tree (false)) {
				d.destroyed = true;
				d.components.ForEach (k => k.destroyed = true);
			}
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Active ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public static GameObject Find (string name) {
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}

		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			// Only the flag changes here; Unity also calls OnEnable or OnDisable and runs Awake on
			// scripts activated for the first time.
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			// No Awake runs on adding here, unlike Unity, which calls it at once on an active
			// object.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				received |= Engine.Call (b, methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree (bool activeOnly) {
			if (activeOnly && !activeSelf)
				yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray ())
				foreach (GameObject g in child.gameObject.Tree (activeOnly))
					yield return g;
		}

		internal GameObject Copy (Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (name);
			map [this] = copy;
			copy.activeSelf = activeSelf;
			copy.tag = tag;
			copy.transform.position = transform.position;
			map [transform] = copy.transform;
			foreach (Component c in components.Where (k => !(k is Transform))) {
				Component k = (Component) c.Clone ();
				k.gameObject = copy;
				if (k is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy (map).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform)
					parentTransform.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				parentTransform = value;
				if (value)
					value.children.Add (this);
				else
					Engine.roots.Add (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Run (new Engine.Routine { owner = this, steps = routine });
		}

		public void Invoke (string methodName, float time) {
			Engine.routines.Add (new Engine.Routine { owner = this, invoke = methodName, due = Engine.time + time });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory and only as ints here, unlike Unity, which saves them on the
		/// device.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			ints.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey (key);
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name) {
			// An unknown name gives index -1, which loads nothing and reports nothing here, unlike
			// Unity, which logs an error.
			LoadLevel (Array.IndexOf (Engine.Scenes, name));
		}

		public static void LoadLevel (int index) {
			Engine.next = index;
		}

		public static void OpenURL (string url) {
			// Only prints the address here; Unity opens it.
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () {
			Debug.Log ("Quit");
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Resources {
		public static T Load<T> (string path) where T : Object, new () {
			// Always returns a new object named after the path here, unlike Unity, which returns
			// null when nothing is found at the path.
			return new T { name = path };
		}
	}

	public class Material : Object {
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	public class Camera : Behaviour {
	}

	public class AudioSource : Behaviour {
		double end = -1;

		public bool isPlaying { get { return Engine.time < end; } }

		public void Play () {
			Debug.Log (gameObject.name + " plays");
			// A sound counts as playing for exactly one second of scaled time here, unlike Unity,
			// where the clip decides.
			end = Engine.time + 1;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class ParticleSystem : Component {
		public void Play () {
			Debug.Log (gameObject.name + " plays particles");
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public bool isDone;
	}

	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string invoke;
			public double due;
			public AsyncOperation wait;
		}

		public static string[] Scenes;
		public static bool quit;
		static Action<string> layout;
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static double time;
		internal static int next = -1;
		internal static AsyncOperation loading;

		public static void Start (string[] scenes, Action<string> sceneLayout) {
			Scenes = scenes;
			layout = sceneLayout;
			quit = false;
			next = 0;
			Load ();
		}

		public static IEnumerable<GameObject> Active () {
			return roots.ToArray ().SelectMany (g => g.Tree (true));
		}

		public static void Frame (float deltaTime) {
			StartScripts ();
			foreach (MonoBehaviour b in Scripts ())
				if (b.started && Live (b))
					Call (b, "Update");
			time += deltaTime * Time.timeScale;
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed)
					routines.Remove (r);
				else if (r.due <= time + 1e-6 && (r.wait == null || r.wait.isDone)) {
					routines.Remove (r);
					if (r.invoke != null)
						Call (r.owner, r.invoke);
					else
						Run (r);
				}
			}
			if (next >= 0)
				Load ();
		}

		static void Load () {
			foreach (GameObject g in roots.ToArray ())
				Object.Destroy (g);
			routines.Clear ();
			Application.loadedLevel = next;
			next = -1;
			layout (Scenes [Application.loadedLevel]);
			foreach (GameObject g in roots.ToArray ())
				Awake (g);
			StartScripts ();
			if (loading != null)
				loading.isDone = true;
			loading = null;
		}

		static MonoBehaviour[] Scripts () {
			return Active ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
		}

		internal static void Awake (GameObject root) {
			foreach (MonoBehaviour b in root.Tree (true).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		static void StartScripts () {
			foreach (MonoBehaviour b in Scripts ())
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
		}

		static bool Live (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static bool Call (MonoBehaviour target, string method, object arg = null) {
			MethodInfo m = target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault (i => i.Name == method && i.GetParameters ().Length == (arg == null ? 0 : 1));
			if (m == null)
				return false;
			try {
				m.Invoke (target, arg == null ? null : new [] { arg is IConvertible ? Convert.ChangeType (arg, m.GetParameters () [0].ParameterType) : arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void Run (Routine r) {
			try {
				if (!r.steps.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message);
				return;
			}
			r.due = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			r.wait = r.steps.Current as AsyncOperation;
			routines.Add (r);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount;
	}

	public class Slider : Behaviour {
		public float value;
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync (string sceneName) {
			Application.LoadLevel (sceneName);
			return Engine.loading = new AsyncOperation ();
		}
	}
}
