using System.Collections;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Fresh engine and game state for each test, and the scenes of the start.</summary>
public static class World
{
	static readonly Dictionary<FieldInfo, object> initial = Snapshot();

	static Dictionary<FieldInfo, object> Snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(StaticValue).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsLiteral && !typeof(Delegate).IsAssignableFrom(f.FieldType)) values[f] = f.GetValue(null);
		return values;
	}

	/// <summary>Clears the engine and puts the game's static fields back as they were at start.</summary>
	public static void Reset()
	{
		EngineHost.Echo = false;
		EngineHost.Reset();
		foreach (var (f, v) in initial)
			f.SetValue(null, v is IList && v.GetType().IsGenericType ? Activator.CreateInstance(v.GetType()) : v);
		UnityEngine.Random.InitState(1);
	}

	/// <summary>Resets, registers the start's scenes and loads one.</summary>
	public static void Load(string scene)
	{
		Reset();
		Scenes.Register();
		EngineHost.LoadScene(scene);
		EngineHost.Step();
	}

	public static GameObject Obj(string name) { return EngineHost.FindAny(name); }
	public static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	public static bool Printed(string text) { return EngineHost.Output.Any(l => l.Contains(text)); }
	public static List<string> Output { get { return EngineHost.Output; } }
}
