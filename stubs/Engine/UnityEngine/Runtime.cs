// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, prefs, resources,
// camera, renderers, animator, audio, GUI labels and the movie player. Plain; only called members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Time
	{
		static double now, unscaled;
		public static float time { get { return (float)now; } }
		internal static double exact { get { return now; } }
		public static float unscaledTime { get { return (float)unscaled; } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		internal static void Advance(double scaled, double real) { now += scaled; unscaled += real; }
		internal static void Reset() { now = 0; unscaled = 0; deltaTime = 0; timeScale = 1; frameCount = 0; }
	}

	public enum KeyCode { None, Escape, Space, Return, Menu }

	/// <summary>Input as the start sets it for each frame.</summary>
	public static class Input
	{
		static bool down, held, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		/// <summary>
		/// Only button 0 is modelled: buttons 1 and 2 always read false here, while Unity reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Unity throws for an axis name that is not set up in its input manager; here an unknown
		/// axis reads 0.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		// The host's side: what the player does on the coming frame.
		public static void Press(Vector3 screenPoint) { mousePosition = screenPoint; down = true; held = true; }
		public static void MoveTo(Vector3 screenPoint) { mousePosition = screenPoint; }
		public static void Release() { up = true; held = false; }
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			down = false; up = false; keysDown.Clear();
			axes.Remove("Mouse X"); axes.Remove("Mouse Y");
		}
		internal static void Reset() { EndFrame(); held = false; axes.Clear(); mousePosition = Vector3.zero; acceleration = Vector3.zero; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// These are fixed, writable values here, unlike Unity, where the screen size comes from
		/// the display and is read-only.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		static string id;
		/// <summary>Stable per machine: a hash of the machine's id.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id != null) return id;
				string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				return id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			EngineHost.CheckScene(name);
			AsyncOperation ao = new AsyncOperation { level = name };
			EngineHost.pendingAsync = ao;
			return ao;
		}
		/// <summary>
		/// Neither call opens a URL nor quits here; both only write a log line.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	/// <summary>Resources.Load returns what the start registered under that path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
		internal static void Reset() { assets.Clear(); }
	}

	/// <summary>PlayerPrefs kept in memory; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Save does nothing and nothing is written to disk, so values last only as long as the
		/// process, unlike Unity's PlayerPrefs, which persist between runs.
		/// </summary>
		public static void Save() { }
		/// <summary>Every stored key and value, for the start's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.ToList(); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors are written exactly like plain logs, with no level marked, while
		/// Unity keeps the three severities apart.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.SceneObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		/// <summary>
		/// The orthographic flag and the camera's rotation are ignored: the ray always points along
		/// +z from a spot on an orthographic view, whereas Unity casts perspective rays when
		/// orthographic is false and follows the camera's rotation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			float wx = c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
			float wy = c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Ray(new Vector3(wx, wy, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
		}

		internal bool Sees(Bounds b)
		{
			Vector3 c = transform.position;
			float hw = orthographicSize * aspect, hh = orthographicSize;
			return b.max.x >= c.x - hw && b.min.x <= c.x + hw && b.max.y >= c.y - hh && b.min.y <= c.y + hh;
		}
		internal override void CopyFrom(Component source) { base.CopyFrom(source); orthographicSize = ((Camera)source).orthographicSize; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal override void CopyFrom(Component source) { enabled = ((Renderer)source).enabled; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = sprite == null ? Vector3.zero : sprite.bounds.size;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			SpriteRenderer r = (SpriteRenderer)source; sprite = r.sprite; color = r.color;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public enum TextureFormat { RGB24, ARGB32, RGBA32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>Reads from the screen, which here is blank: only the size of the read counts.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		/// <summary>
		/// The pivot is ignored and the bounds stay centred on the origin, whereas in Unity a
		/// sprite's bounds are offset by its pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		internal override void CopyFrom(Component source) { TextMesh t = (TextMesh)source; text = t.text; color = t.color; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>Keeps the current state and the parameters. A scene may make one state follow another after a time.</summary>
	public class Animator : Behaviour
	{
		public string state = "Default";
		float timeInState;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, (string next, float after)> follows = new Dictionary<string, (string, float)>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void Play(string stateName) { state = stateName; timeInState = 0; }
		public void Rebind() { timeInState = 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }

		/// <summary>Set by the scene: after `seconds` in state `from`, the animator goes to `to`.</summary>
		public void Follow(string from, string to, float seconds) { follows[from] = (to, seconds); }

		internal static void Advance(float dt)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Animator a in go.GetComponents<Animator>())
					{
						a.timeInState += dt;
						if (a.follows.TryGetValue(a.state, out var f) && a.timeInState >= f.after) a.Play(f.next);
					}
		}
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			Animator a = (Animator)source; state = a.state;
			foreach (var kv in a.bools) bools[kv.Key] = kv.Value;
			foreach (var kv in a.follows) follows[kv.Key] = kv.Value;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, since no clip plays; in Unity it turns false
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		internal override void CopyFrom(Component source) { base.CopyFrom(source); volume = ((AudioSource)source).volume; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle { public bool wordWrap; public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
	public class GUISkin { public GUIStyle label = new GUIStyle(); }

	/// <summary>Labels drawn this frame are kept, so the start's `show` can print them.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static readonly List<string> labels = new List<string>();
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path + " (" + controlMode + ", " + scalingMode + ")");
		}
	}
}
