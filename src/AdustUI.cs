/*
 * Scales the top and bottom HUD uniformly to the camera's visible world width, measured once at
 * startup.
 */
using UnityEngine;

public class AdustUI : MonoBehaviour {
	public Transform bottomHUD;
	public Transform topHUD;

	void Start () {
		float cameraHeight = Camera.main.orthographicSize * 2;
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		bottomHUD.localScale = new Vector3(cameraWidth,cameraWidth,1); 
		topHUD.localScale = new Vector3(cameraWidth,cameraWidth,1);
	}
}
