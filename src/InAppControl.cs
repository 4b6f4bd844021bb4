using UnityEngine;

public class InAppControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		#if UNITY_ANDROID
		
		androidInAppControl.init();

		#endif
	}

}
