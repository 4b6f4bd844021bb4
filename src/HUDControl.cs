/*
 * At start, scales the top and bottom HUD to the camera's visible width. Each frame it shows the
 * distance score, diamonds and lives, and raises the stored high score when it is beaten.
 */
using UnityEngine;

public class HUDControl : MonoBehaviour {

	public TextMesh scoreTxt;
	public TextMesh diamondTxt;
	public TextMesh lifeTxt;

	public Transform bottomHUD;
	public Transform topHUD;

	public GameObject highScoreEffect;

	public int temp;
	public int current;

	public bool isHighscoreEffBool=true;

	// Use this for initialization
	void Start () {

		float camHeight = Camera.main.orthographicSize * 2;
		// Width is height times the screen aspect. For example, orthographic size 5 on a 1080x1920
		// screen gives 10 / 1920 * 1080 = 5.625.
		float camWidth = camHeight / Screen.height * Screen.width;

		bottomHUD.localScale=new Vector3(camWidth,camWidth,1);
		topHUD.localScale=new Vector3(camWidth,camWidth,1);

		Debug.Log("= > "+camWidth);

	}
	
	// Update is called once per frame
	void Update () {

		temp = (int)DistanceManager.distanceTraveled();
		// current only rises, so the shown score never drops if the distance reading falls.
		if (temp >= current) {
			current = temp;
			StaticValue.score = current;
		}
		
		if (StaticValue.getHighScore() < current) {
			StaticValue.setHighScore(current);

			// The effect plays at most once per HUD instance, and only after the high score passes
			// 100.
			if (isHighscoreEffBool && StaticValue.getHighScore() > 100 && StaticValue.showHighscoreEffBool) {
					
				isHighscoreEffBool = false;
					
				GameObject highScoreEff = Instantiate (highScoreEffect, new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
					
				highScoreEff.transform.parent = transform;
					
				highScoreEff.transform.localPosition = new Vector3(0f,-1f,0f);
				

			}
		}
		scoreTxt.text = current.ToString ();

		diamondTxt.text = StaticValue.diamonds.ToString ();

		lifeTxt.text = StaticValue.lucyLife.ToString();

	}



}
