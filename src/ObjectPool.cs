using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses scene objects made from the prefabs listed here, keyed by prefab name. A pooled object
/// carries the prefab's exact name, so isPooledObject can tell it by name.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public List<GameObject> prefabs = new List<GameObject>();

	static ObjectPool instance;
	Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

	void Awake () {
		instance = this;
	}

	public static bool isPooledObject(string name){
		return instance != null && instance.prefabs.Exists(p => p.name == name);
	}

	/// <summary>
	/// Takes an inactive instance of the prefab, or makes a new one, places it and activates it.
	/// </summary>
	public static GameObject Create(string prefabName, Vector3 position){
		List<GameObject> list;
		if (!instance.pool.TryGetValue(prefabName, out list)) {
			list = new List<GameObject>();
			instance.pool[prefabName] = list;
		}
		GameObject go = list.Find(o => o != null && !o.activeSelf);
		if (go == null) {
			go = Instantiate(instance.prefabs.Find(p => p.name == prefabName), position, Quaternion.identity) as GameObject;
			go.name = prefabName;
			if (go.GetComponent<PooledObject>() == null) {
				go.AddComponent<PooledObject>();
			}
			list.Add(go);
		} else {
			go.transform.position = position;
			go.SetActive(true);
		}
		return go;
	}
}
