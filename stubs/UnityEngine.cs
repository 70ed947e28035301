// Stand-in for the game engine (UnityEngine): a plain replacement with the members that the
// project's scripts call, plus Engine, AddComponent and SendMessage for the example that plays
// the engine's part. It draws nothing and plays no sound: it keeps the objects of one scene,
// runs their frames and coroutines, and records what OnGUI draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object
	{
		static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>Calls the named method with one argument on each component that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, new object[] { value });
		}

		public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(o => o.tag == tag).ToArray(); }
		public static GameObject[] All() { return scene.ToArray(); }
		internal static void Clear() { scene.Clear(); }
		internal IEnumerable<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<Coroutine> running = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield at once; Engine.Step resumes it when due.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Advance())
				running.Add(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal float due;

		/// <summary>Runs to the next yield; a WaitForSeconds sets when it is due, anything else means the next frame.</summary>
		internal bool Advance()
		{
			if (!routine.MoveNext())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			due = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's loop, for the example: one scene at a time, frames of fixed game time.</summary>
	public static class Engine
	{
		/// <summary>Ends the scene: its objects and their coroutines are gone.</summary>
		public static void Reset()
		{
			GameObject.Clear();
			MonoBehaviour.running.Clear();
			GUI.focus = -1;
			GUI.drawn.Clear();
			Application.levelToLoad = null;
			Application.quitRequested = false;
		}

		/// <summary>Calls the named method, without arguments, on every behaviour of the scene, in the order they were made.</summary>
		public static void Broadcast(string methodName)
		{
			foreach (MonoBehaviour behaviour in GameObject.All().SelectMany(o => o.behaviours).ToArray())
			{
				if (methodName == "OnGUI")
					GUI.matrix = Matrix4x4.identity;
				behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
			}
		}

		/// <summary>One frame: Update, the coroutines that are due, then OnGUI with the pending click and typing.</summary>
		public static void Step(float deltaTime)
		{
			Time.time += deltaTime;
			Broadcast("Update");
			foreach (Coroutine coroutine in MonoBehaviour.running.ToArray())
				if (coroutine.due < Time.time && !coroutine.Advance())
					MonoBehaviour.running.Remove(coroutine);
			GUI.drawn.Clear();
			GUI.fields = 0;
			Broadcast("OnGUI");
			GUI.click = null;
			GUI.typed = null;
			Input.touches.Clear();
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	/// <summary>Only translation and scale: the GUI matrices of the screens have no rotation.</summary>
	public struct Matrix4x4
	{
		internal Vector3 translation, scale;
		public static Matrix4x4 identity { get { return TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1)); } }
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) { return new Matrix4x4 { translation = position, scale = scale }; }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

		public static float PingPong(float t, float length)
		{
			float r = t % (2 * length);
			return r > length ? 2 * length - r : r;
		}
	}

	public static class Time
	{
		public static float time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		/// <summary>The touches of the current frame, set by the example.</summary>
		public static List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	/// <summary>
	/// Looks straight down at the table. A screen point (sx, sy), in pixels from the bottom left,
	/// lies over the world point x = (sx - Screen.width / 2) / 500, z = (sy - Screen.height / 2) / 500;
	/// its third coordinate is the depth below the camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public const float pixelsPerUnit = 500;

		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2) / pixelsPerUnit, transform.position.y - p.z, (p.y - Screen.height / 2) / pixelsPerUnit);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)) }; }
	}

	/// <summary>Always pointing down, from above the table.</summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Hits the highest object whose box, position ± localScale / 2 on x and z, holds the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject o in GameObject.All())
			{
				Vector3 p = o.transform.position, s = o.transform.localScale;
				if (Math.Abs(ray.origin.x - p.x) < s.x / 2 && Math.Abs(ray.origin.z - p.z) < s.z / 2 && (hit.transform == null || p.y > hit.point.y))
					hit = new RaycastHit { point = new Vector3(ray.origin.x, p.y, ray.origin.z), transform = o.transform };
			}
			return hit.transform != null;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name;
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class Texture2D : Object
	{
	}

	/// <summary>Screen.width by Screen.height, in portrait.</summary>
	public static class Screen
	{
		public static int width { get { return 1000; } }
		public static int height { get { return 1300; } }
	}

	/// <summary>
	/// Draws nothing: each control is hit-tested against the pending click, in pixels from the top
	/// left, taken through GUI.matrix, and recorded in drawn.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Vector2? click;
		public static string typed;
		public static List<string> drawn = new List<string>();
		internal static int focus = -1, fields;

		/// <summary>The pending click inside rect, in rect's own units from its top left, or null.</summary>
		static Vector2? Hit(Rect rect)
		{
			if (click == null)
				return null;
			float x = (click.Value.x - matrix.translation.x) / matrix.scale.x - rect.x;
			float y = (click.Value.y - matrix.translation.y) / matrix.scale.y - rect.y;
			if (x < 0 || y < 0 || x >= rect.width || y >= rect.height)
				return null;
			click = null;
			return new Vector2(x, y);
		}

		public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\""); }

		public static bool Button(Rect position, Texture2D image)
		{
			drawn.Add("button " + image.name);
			return Hit(position) != null;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			int field = fields++;
			if (Hit(position) != null)
				focus = field;
			if (focus == field && typed != null)
			{
				text = text + typed;
				text = text.Substring(0, Math.Min(text.Length, maxLength));
			}
			drawn.Add("field \"" + text + "\"");
			return text;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			Vector2? hit = Hit(position);
			if (hit != null)
			{
				int cell = (int)(hit.Value.y / (position.height / rows)) * xCount + (int)(hit.Value.x / (position.width / xCount));
				if (cell < texts.Length)
					selected = cell;
			}
			drawn.Add("grid " + string.Join("|", texts) + " = " + (selected >= 0 && selected < texts.Length ? texts[selected] : "none"));
			return selected;
		}
	}

	public static class Resources
	{
		/// <summary>Finds Resources/NAME.wav beside the build.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			return File.Exists(file) ? new AudioClip(path, File.ReadAllBytes(file)) : null;
		}
	}

	public class AudioClip : Object
	{
		public float length;

		/// <summary>A PCM WAV file with the plain 44-byte header: its length is the data size over the byte rate.</summary>
		internal AudioClip(string name, byte[] wav)
		{
			this.name = name;
			length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Console.WriteLine("sound " + clip.name); }
	}

	public static class Application
	{
		/// <summary>Requests that the example carries out after the frame.</summary>
		public static string levelToLoad;
		public static bool quitRequested;
		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void Quit() { quitRequested = true; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
	}
}
