/*
 * Turns on the game manager's shared extra-fly flag for three seconds, then clears it and removes
 * only this component, leaving the game object in place.
 */
using UnityEngine;
using System.Collections;

public class DisableExtraFly : MonoBehaviour {
	public GameManager gm;
	// Use this for initialization
	void Start () {
		gm = FindObjectOfType<GameManager> ();
		gm.isExtraFlyBool = true;
		StartCoroutine (disableExtraFly ());
	}

	IEnumerator disableExtraFly(){
		yield return new WaitForSeconds(3f);
		gm.isExtraFlyBool = false;
		Destroy (this);
	}
}
