// A plain stand-in for the Unity engine, the host of the scripts, which is not rebuilt here: only
// the types and members the scripts call, and the Host class through which a program does the
// engine's part. Nothing is rendered (GUI calls print one line each) and no motion is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the engine does around the scripts: scenes, the frame loop and this frame's input.</summary>
	public static class Host
	{
		public static readonly List<GameObject> Live = new List<GameObject>();
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static int FrameCount;
		public static bool Quit;
		public static Touch? Touch;
		public static KeyCode? Key;
		public static Vector2? Click; // GUI pixels from the top-left
		internal static int? PendingLevel;

		public static void Load(int level)
		{
			Console.WriteLine("Application.LoadLevel: scene " + level);
			Live.Clear();
			Scenes[level]();
		}

		/// <summary>Start once for each new behaviour, then Update, then OnGUI; input lasts one frame.</summary>
		public static void Frame()
		{
			FrameCount++;
			foreach (var b in Behaviours().Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Behaviours()) Call(b, "Update");
			foreach (var b in Behaviours()) Call(b, "OnGUI");
			Touch = null;
			Key = null;
			Click = null;
			if (PendingLevel.HasValue) Load(PendingLevel.Value);
			PendingLevel = null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, null);
		}
	}

	public class Object
	{
		public string name;

		/// <summary>A live copy of a GameObject, named name + "(Clone)", with copies of its components.</summary>
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (var c in source.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.Live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			return Host.Live.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion { w = 1 };
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	/// <summary>Keeps its sleep state and the forces given; it does not move.</summary>
	public class Rigidbody : Component
	{
		bool sleeping;
		public Vector3 force; // the sum of the forces given
		public Vector3 forcePosition; // where the last one was applied
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force = this.force + force;
			forcePosition = position;
		}
	}

	/// <summary>Orthographic, looking straight down: screen x along world x, screen y along world z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unitsPerPixel = orthographicSize * 2 / Screen.height;
			var offset = new Vector3(position.x - Screen.width / 2f, 0, position.y - Screen.height / 2f) * unitsPerPixel;
			return new Ray(transform.position + offset, new Vector3(0, -1, 0));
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
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Rigidbody rigidbody;
	}

	public static class Physics
	{
		/// <summary>The nearest live body whose box (at its position, sized by localScale) the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (var o in Host.Live.Where(o => o.rigidbody != null))
			{
				var box = o.transform;
				float enter = 0, exit = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					float low = box.position[i] - box.localScale[i] / 2, high = box.position[i] + box.localScale[i] / 2;
					if (ray.direction[i] == 0)
					{
						if (ray.origin[i] < low || ray.origin[i] > high) enter = float.PositiveInfinity;
						continue;
					}
					float a = (low - ray.origin[i]) / ray.direction[i], b = (high - ray.origin[i]) / ray.direction[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.point = ray.origin + ray.direction * enter;
					hitInfo.rigidbody = o.rigidbody;
				}
			}
			return hitInfo.rigidbody != null;
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position; // screen pixels from the bottom-left
	}

	public enum KeyCode { Escape = 27 }

	public enum EventType { Repaint }

	/// <summary>The host runs OnGUI once a frame, so the one GUI event it has is that frame's repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type { get { return EventType.Repaint; } }
	}

	public static class Input
	{
		public static int touchCount { get { return Host.Touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index) { return Host.Touch.Value; }
		public static bool GetKeyDown(KeyCode key) { return Host.Key == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.Click.HasValue; }
	}

	public static class Time
	{
		public const float Step = 0.1f; // seconds a frame at time scale 1
		public static float timeScale = 1;
		public static float deltaTime { get { return Step * timeScale; } }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Host.PendingLevel = index; }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.Quit = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class Texture2D : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop }

	/// <summary>Draws nothing: each call prints one line. A button is pressed by this frame's click.</summary>
	public static class GUI
	{
		static void Draw(string call, Rect position, string what, string style)
		{
			Console.WriteLine("GUI.{0} {1} {2} {3}", call, what, style, position);
		}

		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, "\"" + text + "\"", style.name); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, "\"" + text + "\"", style.name); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, "\"" + text + "\"", style.name);
			return Host.Click.HasValue && position.Contains(Host.Click.Value);
		}

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			Draw("DrawTexture", position, image == null ? "null" : image.name, scaleMode.ToString());
		}
	}
}
