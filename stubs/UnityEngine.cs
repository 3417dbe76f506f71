// Stand-in for the Unity engine, the host that loads the game's scripts (not rebuilt here): only the
// members that the scripts, the example and the tests call, and the frame loop that Unity runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name, tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating calls OnDisable only on this object's own enabled scripts, activating never
		/// calls OnEnable, and no coroutine is stopped; Unity also calls OnDisable on children that
		/// become inactive, calls OnEnable on activation and stops an object's coroutines when it
		/// is deactivated.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) {
				foreach (var script in GetComponents<MonoBehaviour>().Where(s => s.enabled)) Engine.Call(script, "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		public static implicit operator bool(GameObject o) => o != null;
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { routine = routine });
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>Turns to face the target: yaw about y, then pitch about x, no roll.</summary>
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2(d.x, d.z) / 2, pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / 2;
			rotation = new Quaternion(MathF.Cos(yaw) * MathF.Sin(pitch), MathF.Sin(yaw) * MathF.Cos(pitch),
				-MathF.Sin(yaw) * MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
		}

		/// <summary>The direction it faces: the rotation applied to (0, 0, 1).</summary>
		public Vector3 forward => new Vector3(2 * (rotation.x * rotation.z + rotation.w * rotation.y),
			2 * (rotation.y * rotation.z - rotation.w * rotation.x), 1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y));
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour { public float farClipPlane = 1000; }
	public class AudioListener : Behaviour { }
	public class AudioClip { public string name; }
	public class Material { }

	public class AudioSource : Behaviour {
		public bool mute;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	public class HideInInspectorAttribute : Attribute { }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in this process's memory and only ints are kept, unlike Unity, which
		/// saves PlayerPrefs to disk between runs; a missing key gives 0, as in Unity.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() => ints.Clear();
	}

	public static class Input {
		public static bool GetMouseButtonDown(int button) => button == Engine.click;
	}

	public static class Application {
		static NetworkReachability? reachability;

		/// <summary>This machine's network state, unless a test has picked one.</summary>
		public static NetworkReachability internetReachability {
			get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}

		public static void OpenURL(string url) => Console.WriteLine("open: " + url);

		/// <summary>The renderer's stand-in: renders nothing.</summary>
		public static void CaptureScreenshot(string filename, int superSize) => Console.WriteLine($"screenshot: {filename} at {superSize}x");
	}

	/// <summary>The frame loop that Unity runs, over the objects of the loaded scene.</summary>
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static int click = -1, loads;

		internal class Routine {
			public IEnumerator routine;
			public float wait;
		}

		/// <summary>The enabled scripts on active objects.</summary>
		public static List<MonoBehaviour> Scripts() =>
			Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToList();

		/// <summary>One frame of the given seconds; click is the mouse button pressed in it.</summary>
		public static void Frame(float seconds, int click = -1) {
			int scene = loads;
			bool Live(MonoBehaviour s) => loads == scene && s.enabled && s.gameObject.activeInHierarchy;
			Engine.click = click;
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var r in routines) r.wait -= Time.deltaTime;
			foreach (var s in Scripts().Where(s => !s.started)) {
				if (Live(s)) { s.started = true; Call(s, "Start"); }
			}
			foreach (var s in Scripts().Where(s => s.started)) {
				if (Live(s)) Call(s, "Update");
			}
			foreach (var r in routines.ToList()) {
				if (loads == scene && r.wait <= 0) Step(r);
			}
			Engine.click = -1;
		}

		/// <summary>Calls a script's method by name, private or public; an exception is printed and play goes on.</summary>
		public static void Call(object script, string method) {
			try {
				script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine($"{script.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
			}
		}

		internal static void Step(Routine r) {
			routines.Remove(r);
			try {
				if (r.routine.MoveNext()) {
					r.wait = (r.routine.Current as WaitForSeconds)?.seconds ?? 0;
					routines.Add(r);
				}
			} catch (Exception e) {
				Console.WriteLine($"coroutine: {e.GetType().Name}: {e.Message}");
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { public Color color = new Color(1, 1, 1, 1); }
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }

	public static class SceneManager {
		static string active;

		/// <summary>Set by the host: builds the named scene's objects.</summary>
		public static Action<string> Build;

		public static Scene GetActiveScene() => new Scene { name = active };

		/// <summary>Unloads the current scene's objects and coroutines, then builds the named scene.</summary>
		public static void LoadScene(string sceneName) {
			// The old scene is dropped and the new one built at once, inside the caller's frame,
			// unlike Unity, where LoadScene completes in the next frame; the loads count makes the
			// running Frame skip the old scene's remaining scripts and coroutines.
			Engine.Objects.Clear();
			Engine.routines.Clear();
			Engine.loads++;
			active = sceneName;
			Build?.Invoke(sceneName);
		}
	}
}
