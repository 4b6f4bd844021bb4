using UnityEngine;

public class soundControl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// A missing key gives 0, which mutes.
		audio.volume = PlayerPrefs.GetInt ("sound");
	}
	
	// Update is called once per frame
	void Update () {
		// Reread every frame so a setting change applies at once.
		audio.volume = PlayerPrefs.GetInt ("sound");
	}
}
