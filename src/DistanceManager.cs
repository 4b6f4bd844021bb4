/*
 * Records its own object as the start point and finds Lucy. distanceTraveled scales the vertical
 * gap between them by BG_HEIGHT_IN_UNIT / BG_HEIGHT, adds 36 and truncates to a long, so Start
 * must have run before it is called.
 */
using UnityEngine;

public class DistanceManager : MonoBehaviour {

	public static GameObject startPosObject;
	public static GameObject lucyObj;
	// Use this for initialization
	void Start () {
		startPosObject = gameObject;
		lucyObj = GameObject.Find("Lucy");
	}

	public static long distanceTraveled(){
		return (long)((lucyObj.transform.position.y - startPosObject.transform.position.y)*(StaticValue.BG_HEIGHT_IN_UNIT/StaticValue.BG_HEIGHT)+36);
	}
}
