using UnityEngine;

/// <summary>
/// An object that ObjectPool handed out; Kill gives it back.
/// </summary>
public class PooledObject : MonoBehaviour {

	public static GameObject Create(string prefabName){
		return ObjectPool.Create(prefabName, Vector3.zero);
	}

	public static GameObject Create(string prefabName, Vector3 position){
		return ObjectPool.Create(prefabName, position);
	}

	/// <summary>
	/// Deactivates the object, which puts it back in the pool for the next Create.
	/// </summary>
	public void Kill(){
		gameObject.SetActive(false);
	}
}
