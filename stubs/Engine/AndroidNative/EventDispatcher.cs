// Stand-in for Stan's Android Native plugin: SA_Singleton<T> and the event dispatch by name
// (UnionAssets.FLE.CEvent, EventDispatcher).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;
		public CEvent(string name, object data) { this.name = name; this.data = data; }
	}

	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);

	public class EventDispatcher : MonoBehaviour
	{
		readonly List<(string name, System.Delegate handler)> listeners = new List<(string, System.Delegate)>();

		public void addEventListener(string eventName, EventHandlerFunction handler) { listeners.Add((eventName, handler)); }
		public void addEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Add((eventName, handler)); }
		public void removeEventListener(string eventName, EventHandlerFunction handler) { listeners.Remove((eventName, handler)); }
		public void removeEventListener(string eventName, DataEventHandlerFunction handler) { listeners.Remove((eventName, handler)); }

		public void dispatch(string eventName, object data = null)
		{
			foreach (var l in listeners.Where(l => l.name == eventName).ToList())
			{
				if (l.handler is EventHandlerFunction plain) plain();
				else ((DataEventHandlerFunction)l.handler)(new CEvent(eventName, data));
			}
		}
	}
}

/// <summary>One instance a type, made on first use and kept across scenes.</summary>
public class SA_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : MonoBehaviour
{
	static T current;
	public static T instance
	{
		get
		{
			if (current == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				current = go.AddComponent<T>();
			}
			return current;
		}
	}
}
