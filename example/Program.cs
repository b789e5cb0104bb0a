// Does the engine's part for the scripts: builds each scene's objects in code (every texture and
// style a blank placeholder named after the field it fills), runs one frame for each line of typed
// input and prints what the scripts draw and do, then a status line.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null) Step(line);
	}

	public static void Start(int scene)
	{
		Host.Scenes[0] = Menu;
		Host.Scenes[1] = Level;
		Host.Scenes[2] = MouseThrow;
		Host.Load(scene);
	}

	/// <summary>One frame. Lines: empty, "click X Y" (GUI pixels from the top-left),
	/// "touch Began|Moved|Ended X Y" (screen pixels from the bottom-left), "key Escape".</summary>
	public static void Step(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		TouchPhase phase;
		KeyCode key;
		if (w.Length == 3 && w[0] == "click")
			Host.Click = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
		else if (w.Length == 4 && w[0] == "touch" && Enum.TryParse(w[1], out phase))
			Host.Touch = new Touch { phase = phase, position = new Vector2(float.Parse(w[2]), float.Parse(w[3])) };
		else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out key))
			Host.Key = key;
		else if (w.Length > 0)
			Console.WriteLine("not an input line, a frame with no input: " + line);
		Host.Frame();
		Console.WriteLine("[frame {0}] time {1} touch {2} throws {3}{4}", Host.FrameCount, Time.timeScale,
			GlobalScript.TouchEnabled, GlobalScript.ThrowCount, string.Concat(Host.Live.Select(Status)));
	}

	static string Status(GameObject o)
	{
		if (o.rigidbody != null)
			return string.Format(" | {0} {1} {2} force {3}", o.name, o.transform.position,
				o.rigidbody.IsSleeping() ? "asleep" : "awake", o.rigidbody.force);
		if (o.camera != null)
			return string.Format(" | {0} {1} camera {2}", o.name, o.transform.position, o.camera.enabled ? "on" : "off");
		return "";
	}

	static void Menu()
	{
		Fill(new GameObject("Menu").AddComponent<MyGUIscripts>());
	}

	static void Level()
	{
		var mainCamera = new GameObject("MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0, 20, -8.69f); // the bat at screen (640, 144)
		var script = Fill(mainCamera.AddComponent<MobileThrowing>());
		script.Stick = Body("Cylinder", new Vector3(0, 1, -11.69f), new Vector3(2, 0.4f, 0.4f));
		script.DropZone = Body("DropZone", new Vector3(0, 0, -6), new Vector3(16, 0.2f, 12));
		script.AdMobPlugin = new GameObject("AdMobPlugin");
		script.AdMobPlugin.AddComponent<AdMobPlugin>();
		for (int i = 1; i <= 15; i++)
		{
			var figure = Body("Figure" + i, new Vector3(0, 0.5f, 5), new Vector3(1, 1, 1)).gameObject;
			Host.Live.Remove(figure); // a prefab: an asset, not an object of the scene
			typeof(MobileThrowing).GetField(figure.name).SetValue(script, figure);
		}
	}

	static void MouseThrow()
	{
		var script = new GameObject("Thrower").AddComponent<Throwing>();
		script.Stick = Body("Stick", new Vector3(0, 1, 0), new Vector3(2, 0.4f, 0.4f));
		script.MainPoint = new GameObject("MainPoint").transform;
		script.MainPoint.position = new Vector3(0, 1, 0);
		script.ForcePoint = new GameObject("ForcePoint").transform;
		script.ForcePoint.position = new Vector3(0, 1.5f, 1);
		script.SlowMotion = 0.5f;
	}

	static Transform Body(string name, Vector3 position, Vector3 size)
	{
		var o = new GameObject(name);
		o.AddComponent<Rigidbody>();
		o.transform.position = position;
		o.transform.localScale = size;
		return o.transform;
	}

	static T Fill<T>(T script)
	{
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D))
				f.SetValue(script, new Texture2D { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(script, new GUIStyle { name = f.Name });
		return script;
	}
}
