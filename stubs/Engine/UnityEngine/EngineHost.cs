// Stand-in for the Unity engine (UnityEngine): the player loop that Unity itself runs. The start
// (example/) registers scenes here and steps frames; scripts get their messages by name as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal object wait;
		internal double resumeAt;
		internal int frame;
	}

	/// <summary>The frame loop, scene registry and object registry of the stand-in engine.</summary>
	public static class EngineHost
	{
		/// <summary>Frames run at 30 a second, the frame rate Unity keeps on mobiles by default.</summary>
		public const float FrameSeconds = 1f / 30;
		internal static bool buildingPrefab, loading;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static readonly HashSet<Renderer> visible = new HashSet<Renderer>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		static double fixedAccumulator;

		/// <summary>Every line the game printed, in order; the start echoes them to standard output.</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>Exceptions thrown by scripts; Unity logs them and keeps running, and so does this.</summary>
		public static readonly List<string> Errors = new List<string>();
		public static bool Echo = true;

		public static void Write(string line)
		{
			Output.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		internal static void Report(MonoBehaviour mb, string method, Exception e)
		{
			string line = "Exception in " + mb.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(line + "\n" + e.StackTrace);
			Write(line);
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(o => !o.isPrefab && !o.destroyed).ToList();
		}

		// ---------- scenes ----------

		/// <summary>A scene object by name, active or not (for the start's `show`).</summary>
		public static GameObject FindAny(string name) { return SceneObjects().FirstOrDefault(o => o.name == name); }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Builds the objects of a prefab, which stay outside the scene: never found, never updated.</summary>
		public static T Prefab<T>(Func<T> build)
		{
			bool was = buildingPrefab;
			buildingPrefab = true;
			try { return build(); } finally { buildingPrefab = was; }
		}

		internal static void CheckScene(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
		}

		internal static void RequestLoad(string name)
		{
			CheckScene(name);
			pendingLevel = name;
		}

		/// <summary>Loads a scene at once: the old scene's objects go, but those kept with DontDestroyOnLoad.</summary>
		public static void LoadScene(string name)
		{
			CheckScene(name);
			foreach (GameObject go in objects.Where(o => !o.destroyed && !o.isPrefab && o.transform.parent == null && !o.keepOnLoad).ToList())
				DestroyNow(go);
			int first = objects.Count;
			loading = true;
			try { scenes[name](); } finally { loading = false; }
			Application.loadedLevelName = name;
			Write("Scene loaded: " + name);
			foreach (GameObject go in objects.Skip(first).Where(o => !o.isPrefab && !o.destroyed && o.transform.parent == null).ToList())
				ActivateTree(go);
		}

		// ---------- lifecycle ----------

		internal static Component Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return (Component)Activator.CreateInstance(type, true);
			ConstructorInfo ctor = type.GetConstructors()[0];
			return (Component)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
		}

		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			awoken.Add(mb);
			mb.Call("Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Call("OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			if (go.isPrefab || loading) return;
			ActivateTree(go);
		}

		static void ActivateTree(GameObject go)
		{
			if (!go.activeSelf || go.destroyed) return;
			go.awakened = true;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (!awoken.Contains(mb)) { awoken.Add(mb); mb.Call("Awake"); }
				if (mb.enabled && !mb.destroyed && go.activeInHierarchy) mb.Call("OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray()) ActivateTree(child.gameObject);
		}

		internal static void Deactivating(GameObject go)
		{
			if (go.isPrefab || !go.activeSelf) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					if (mb.enabled && awoken.Contains(mb)) mb.Call("OnDisable");
					StopCoroutines(mb, null);
				}
			foreach (Transform child in go.transform.children.ToArray()) Deactivating(child.gameObject);
		}

		internal static void QueueDestroy(Object obj, float delay = 0) { doomed.Add((obj, Time.exact + delay)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
				go.transform.SetParentRaw(null);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb && !mb.destroyed && !mb.gameObject.isPrefab)
			{
				if (active && mb.enabled && awoken.Contains(mb)) mb.Call("OnDisable");
				if (awoken.Contains(mb)) mb.Call("OnDestroy");
				StopCoroutines(mb, null);
				awoken.Remove(mb); started.Remove(mb);
			}
			if (c is Renderer r) visible.Remove(r);
			c.destroyed = true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		// ---------- coroutines and invokes ----------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, name = name };
			if (routine == null) { co.done = true; return co; }
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.frame = Time.frameCount;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(co.owner, co.name ?? "coroutine", e); more = false; }
			if (!more) { co.done = true; return; }
			co.wait = co.routine.Current;
			if (co.wait is WaitForSeconds w) co.resumeAt = Time.exact + w.seconds;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.wait;
			if (endOfFrame || w is WaitForEndOfFrame) return endOfFrame && w is WaitForEndOfFrame;
			if (co.frame == Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.exact >= co.resumeAt - 1e-6;
			if (w is WWW www) { www.Settle(); return www.isDone; }
			if (w is AsyncOperation ao) return ao.isDone;
			if (w is Coroutine inner) return inner.done;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { co.done = true; continue; }
				if (Ready(co, endOfFrame)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == owner && (name == null || co.name == name)) co.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, Time.exact + delay)); }
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.Where(i => Time.exact >= i.at - 1e-6).OrderBy(i => i.at).ToList())
			{
				if (!invokes.Remove(inv)) continue;
				if (!inv.owner.destroyed) inv.owner.Call(inv.method);
			}
		}

		// ---------- the frame ----------

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.isPrefab && !go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed && awoken.Contains(mb)) live.Add(mb);
			return live;
		}

		static bool Runnable(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void EnsureStarted(MonoBehaviour mb)
		{
			if (started.Contains(mb)) return;
			started.Add(mb);
			if (mb.Call("Start") is IEnumerator routine) mb.StartCoroutine(routine);
		}

		/// <summary>Runs one frame: Start, FixedUpdate with physics, Update, coroutines, invokes, OnGUI, end of frame.</summary>
		public static void Step()
		{
			Time.frameCount++;
			float scaled = FrameSeconds * Time.timeScale;
			Time.Advance(scaled, FrameSeconds);
			Time.deltaTime = scaled;
			foreach (MonoBehaviour mb in Live()) if (Runnable(mb)) EnsureStarted(mb);

			fixedAccumulator += scaled;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live())
					if (Runnable(mb)) { EnsureStarted(mb); mb.Call("FixedUpdate"); }
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = scaled;

			// LateUpdate is never sent here, though Unity calls it on every running script after
			// all the Update calls.
			foreach (MonoBehaviour mb in Live())
				if (Runnable(mb)) { EnsureStarted(mb); mb.Call("Update"); }
			RunCoroutines(false);
			RunInvokes();
			Animator.Advance(scaled);
			CheckVisibility();
			GUI.labels.Clear();
			// OnGUI runs once a frame here. Unity calls it at least twice a frame, for the layout
			// and repaint events, and again for each input event.
			foreach (MonoBehaviour mb in Live()) if (Runnable(mb)) mb.Call("OnGUI");
			RunCoroutines(true);

			// Queued objects whose time has come are destroyed only here, after OnGUI and the
			// end-of-frame coroutines. Unity destroys them as soon as the current update loop
			// ends, before rendering.
			foreach (var d in doomed.Where(d => d.at <= Time.exact + 1e-6).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
			if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				AsyncOperation ao = pendingAsync;
				pendingAsync = null;
				// An async load completes whole at the end of the first frame that allows
				// activation, where Unity loads in the background over several frames.
				LoadScene(ao.level);
				ao.isDone = true;
			}
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadScene(level); }
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Sends OnApplicationPause to every running script, as when the app goes to or leaves the background.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Live()) mb.Call("OnApplicationPause", paused);
		}

		static void CheckVisibility()
		{
			Camera cam = Camera.main;
			foreach (MonoBehaviour mb in Live())
			{
				// Only OnBecameInvisible is sent, and only Camera.main is checked. Unity also
				// sends OnBecameVisible and counts a renderer as visible while any camera sees it.
				if (!mb.Has("OnBecameInvisible")) continue;
				Renderer r = mb.GetComponent<Renderer>();
				if (r == null || cam == null) continue;
				bool now = r.enabled && cam.Sees(r.bounds);
				if (now) visible.Add(r);
				else if (visible.Remove(r)) mb.Call("OnBecameInvisible");
			}
		}

		/// <summary>Clears every object, kept ones included, and the engine's state; for a fresh start in tests.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => !o.destroyed && o.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); started.Clear(); awoken.Clear(); visible.Clear();
			pendingLevel = null; pendingAsync = null; fixedAccumulator = 0;
			Output.Clear(); Errors.Clear();
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Physics.Reset(); Resources.Reset(); GUI.labels.Clear();
			Application.loadedLevelName = "";
			Singletons.Reset();
		}
	}

	/// <summary>Reset hooks for stand-ins that keep static state (plugin singletons and the like).</summary>
	public static class Singletons
	{
		public static event Action OnReset;
		internal static void Reset() { OnReset?.Invoke(); }
	}
}
