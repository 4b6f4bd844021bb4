using UnityEngine;

public class musicControl : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Volume follows the stored music flag: 1 plays at full volume, 0 or a missing key mutes.
        // It is re-read each frame so toggles apply at once.
        transform.audio.volume=PlayerPrefs.GetInt("music");
    }
	
	// Update is called once per frame
	void Update () 
    {

		transform.audio.volume=PlayerPrefs.GetInt("music");
	}
}
