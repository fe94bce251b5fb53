// Stand-in for the Unity engine: only the members the game calls, and Engine for the engine's loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// gone from the scene after t seconds of game time
		public static void Destroy(GameObject obj, float t) { obj.life = t; }
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		// calls a message method, private or not, as the engine does
		internal void send(string method, object value = null) {
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null) {
				info.Invoke(this, info.GetParameters().Length == 0 ? null : new object[] {value});
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Camera : Behaviour {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Transform : Component {
		/// <summary>
		/// Position is kept per object and does not follow a parent, unlike Unity, where children
		/// move with their parent.
		/// </summary>
		public Vector3 position;
		/// <summary>
		/// A stored field with no rotation behind it, whereas in Unity forward is derived from the
		/// rotation.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}

		public void LookAt(Vector3 target) {
			forward = (target - position).normalized;
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal float life = float.MaxValue;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component {
			return (T) AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			// Awake is sent here even on an inactive object, while Unity waits until the object
			// first becomes active.
			component.send("Awake");
			if(component is Behaviour && activeInHierarchy) component.send("OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T) components.Find(c => c is T);
		}

		public void SetActive(bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if(wasActive != activeInHierarchy) activate(value);
		}

		private void activate(bool value) {
			foreach(Component component in components.ToArray()) {
				if(component is Behaviour && ((Behaviour) component).enabled) component.send(value ? "OnEnable" : "OnDisable");
			}
			foreach(Transform child in transform.children.ToArray()) {
				if(child.gameObject.activeSelf) child.gameObject.activate(value);
			}
		}

		public void SendMessage(string method, object value = null) {
			foreach(Component component in components.ToArray()) component.send(method, value);
		}
	}

	// The engine's loop: what Unity does between frames
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();

		public static void frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			run(null);
			run("Update");
			run("LateUpdate");
			foreach(GameObject go in objects) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				// Velocity moves the object once a frame, after LateUpdate, with no gravity,
				// collisions or FixedUpdate, unlike Unity's physics.
				if(body != null && go.activeInHierarchy) go.transform.position += body.velocity * Time.deltaTime;
			}
			objects.RemoveAll(go => (go.life -= Time.deltaTime) < 0);
			Input.keys.Clear();
		}

		private static void run(string method) {
			foreach(GameObject go in objects.ToArray()) {
				foreach(Component component in go.components.ToArray()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if(behaviour == null || !behaviour.enabled || !go.activeInHierarchy) continue;
					if(!behaviour.started) {
						behaviour.started = true;
						behaviour.send("Start");
					}
					if(method != null && go.activeInHierarchy) behaviour.send(method);
				}
			}
		}

		// as loading another scene: what is enabled is disabled, and the scene is gone
		public static void clear() {
			foreach(GameObject go in objects.ToArray()) {
				if(go.transform.parent == null) go.SetActive(false);
			}
			objects.Clear();
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static float Angle(Vector3 a, Vector3 b) {
			// A zero vector gives 90 degrees here, since its normalized form is zero, while
			// Unity's Angle returns 0.
			return MathF.Acos(Math.Clamp(Dot(a.normalized, b.normalized), -1, 1)) * 180 / MathF.PI;
		}
	}

	public struct Color {
		public float r, g, b;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public class Material {
		public Color color;
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float) random.NextDouble() * (max - min); }
	}

	public static class Input {
		internal static HashSet<string> keys = new HashSet<string>();

		// the key goes down in the coming frame
		public static void pressKey(string key) { keys.Add(key); }

		public static bool GetKeyDown(string key) { return keys.Contains(key); }
	}

	public enum RuntimePlatform {LinuxPlayer, OSXEditor, WindowsEditor, IPhonePlayer}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string openedURL;
		private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "DriftGame");

		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			// Unity has no setter here: there persistentDataPath is read-only.
			set { dataPath = value; }
		}

		/// <summary>
		/// Only records and prints the URL, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) {
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public enum iPhoneGeneration {Unknown, iPad1Gen, iPad2Gen, iPad3Gen, iPad4Gen, iPad5Gen, iPadMini1Gen, iPadMini2Gen, iPadUnknown}

	public static class iPhoneSettings {
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
	}
}
