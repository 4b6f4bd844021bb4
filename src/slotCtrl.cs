/*
 * Holds column transforms and symbol prefabs as public fields; Start does nothing.
 */
using UnityEngine;

public class slotCtrl : MonoBehaviour {

	public Transform winCol1,winCol2,winCol3;
	public GameObject firefly300,firefly500,firefly800,heart1,heart2,heart3,revive,ticket;

	// Use this for initialization
	void Start () {
	
	}
}
