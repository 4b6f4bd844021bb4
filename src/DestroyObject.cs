/*
 * Removes its game object waitTime seconds after Start; changing waitTime after that has no
 * effect.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {
	public float waitTime =1f;
	// Use this for initialization
	void Start () {
		Invoke("destroyThis",waitTime);
	
	}

	void destroyThis () {
		Destroy (gameObject);
	}
}
