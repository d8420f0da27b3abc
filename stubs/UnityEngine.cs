// Plain stand-in for the Unity engine: only the members that the scripts call, over one live scene. It
// draws nothing. Engine, the host's frame step, is the one part that Unity lacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Clones the component's object with copies of its components; the clone has no parent.
		public static Object Instantiate (Object original) {
			Component component = (Component)original;
			GameObject clone = new GameObject(component.gameObject.name + "(Clone)");
			clone.transform.position = component.transform.position;
			foreach (Component c in component.gameObject.components.Where(c => !(c is Transform))) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone.components.Find(c => c.GetType() == original.GetType());
		}

		public static void Destroy (Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			foreach (Transform child in gameObject.transform.children.ToList()) Destroy(child.gameObject);
			GameObject.scene.Remove(gameObject);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.call("Awake");
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name) {
			return scene.Find(g => g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		// Calls a script's message method, private ones too, as the engine does.
		internal void call (string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;

		// Runs the routine to its first yield; nothing here resumes it.
		public void StartCoroutine (IEnumerator routine) {
			routine.MoveNext();
		}

		public void StopCoroutine (string methodName) {
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform FindChild (string name) {
			return children.Find(t => t.gameObject.name == name);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}
	}

	public class TextMesh : Component {
		public string text;
		public int fontSize;
		public Color color;
	}

	public class Camera : Component {
		public float aspect;
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public struct Rect {
		public Rect (float x, float y, float width, float height) { }
	}

	public enum TextAnchor { MiddleCenter }

	public enum KeyCode { None, Escape }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUILayout {
		public static void BeginArea (Rect screenRect) { }
		public static bool Button (string text, GUIStyle style) { return text == Engine.click; }
		public static void EndArea () { }
	}

	// A portrait phone screen.
	public static class Screen {
		public const int width = 1080, height = 1920;
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && key == Engine.key; }
	}

	public static class Time {
		public static float deltaTime;
	}

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	public static class Debug {
		public static void LogError (object message) { Console.Error.WriteLine(message); }
	}

	public static class Application {
		public static string loadedLevelName;
		// For the host: Unity would close the player instead.
		public static bool hasQuit;

		// Every root object not kept by DontDestroyOnLoad goes, with its children.
		public static void LoadLevel (string name) {
			foreach (GameObject g in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(g);
			loadedLevelName = name;
		}

		public static void Quit () { hasQuit = true; }
	}

	// Kept for the run only.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static float GetFloat (string key) { return prefs.GetValueOrDefault(key) is float value ? value : 0; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.GetValueOrDefault(key) as string ?? ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
	}

	// The host's part, not Unity's: one frame of the engine, and a fresh start.
	public static class Engine {
		internal static KeyCode key;
		internal static string click;

		// Start once, then Update and OnGUI, on each enabled script of the live scene; during the frame the
		// key is down and the button with the click's text is clicked.
		public static void Frame (float seconds, KeyCode key = KeyCode.None, string click = null) {
			Time.deltaTime = seconds;
			Engine.key = key;
			Engine.click = click;
			foreach (MonoBehaviour script in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
				if (!script.started && live(script)) {
					script.started = true;
					script.call("Start");
				}
				if (live(script)) script.call("Update");
				if (live(script)) script.call("OnGUI");
			}
			Engine.key = KeyCode.None;
			Engine.click = null;
		}

		static bool live (MonoBehaviour script) {
			return script.enabled && script.gameObject.components.Contains(script) && GameObject.scene.Contains(script.gameObject);
		}

		// Empties the scene and PlayerPrefs.
		public static void Reset () {
			GameObject.scene.Clear();
			PlayerPrefs.prefs.Clear();
			Application.hasQuit = false;
			Application.loadedLevelName = null;
		}
	}
}
