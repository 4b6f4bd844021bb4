/*
 * Each time this object is enabled, it switches itself and all descendants back on, including
 * inactive ones.
 */
using UnityEngine;

public class GemsGroup : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		Transform[] child = gameObject.GetComponentsInChildren<Transform> (true);
		foreach(Transform c in child){
			c.gameObject.SetActive (true);
		}
	}
}
