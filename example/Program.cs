using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the host's part. Registers the three scenes, loads "Intro" (or the scene named on
/// the command line) and reads commands from standard input, one a line, stepping frames.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		// No frame runs before the first command, so a `seed` given first also covers the scene's Start.
		EngineHost.LoadScene(args.Length > 0 ? args[0] : "Intro");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
	}
}

/// <summary>The start's input commands (see README).</summary>
public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		EngineHost.Write("> " + line.Trim());
		switch (w[0])
		{
			case "tap": Tap(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null); break;
			case "drag": Drag(w[1], float.Parse(w[2], Inv)); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); EngineHost.Step(); break;
			case "axis": Input.SetAxis(w[1], float.Parse(w[2], Inv)); break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(w[1], Inv), 0, 0); break;
			case "wait": EngineHost.Run(float.Parse(w[1], Inv)); break;
			case "answer": AndroidDialog.Answer(w[1] == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO); EngineHost.Step(); break;
			case "pause": EngineHost.Pause(w[1] == "on"); EngineHost.Step(); break;
			case "show": Show(string.Join(" ", w.Skip(1))); break;
			case "prefs": foreach (var kv in PlayerPrefs.All()) EngineHost.Write(kv.Key + " = " + kv.Value); break;
			case "seed": UnityEngine.Random.InitState(int.Parse(w[1])); break;
			default: EngineHost.Write("unknown command " + w[0]); break;
		}
	}

	/// <summary>Where a tap on the object lands: its collider's centre (else its position) on screen.</summary>
	public static Vector3 ScreenPoint(string name)
	{
		if (name == null) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		GameObject go = GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
		Collider c = go.GetComponent<Collider>();
		return Camera.main.WorldToScreenPoint(c != null ? c.bounds.center : go.transform.position);
	}

	/// <summary>Press on one frame, release on the next.</summary>
	public static void Tap(string name)
	{
		Vector3 p = ScreenPoint(name);
		Input.Press(p);
		EngineHost.Step();
		Input.Release();
		EngineHost.Step();
	}

	/// <summary>Press on the object, move dx world units over a few frames (Mouse X is each frame's move), release.</summary>
	public static void Drag(string name, float dx)
	{
		Vector3 p = ScreenPoint(name);
		float pixelsPerUnit = Screen.height / (2 * Camera.main.orthographicSize);
		int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 0.5f));
		Input.Press(p);
		EngineHost.Step();
		for (int i = 0; i < steps; i++)
		{
			p.x += dx / steps * pixelsPerUnit;
			Input.MoveTo(p);
			Input.SetAxis("Mouse X", dx / steps);
			EngineHost.Step();
		}
		Input.Release();
		EngineHost.Step();
	}

	public static void Show(string name)
	{
		GameObject go = EngineHost.FindAny(name);
		if (go == null) { EngineHost.Write(name + ": not found"); return; }
		string text = go.GetComponent<TextMesh>() is TextMesh t ? " text=\"" + t.text + "\"" : "";
		string sprite = go.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.sprite != null ? " sprite=" + r.sprite.name : "";
		EngineHost.Write(name + ": active=" + go.activeInHierarchy + " pos=" + go.transform.position + text + sprite);
		if (go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("OnGUI", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) != null))
			foreach (string label in GUI.labels) EngineHost.Write("  label: " + label.Replace("\n", " | "));
	}
}
