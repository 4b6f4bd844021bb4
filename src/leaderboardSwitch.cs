/*
 * Toggles between the global and friends leaderboard panels when a click's raycast hits an object
 * named globalButt or localButt. Opening the friends panel requests friend scores when a Facebook
 * login exists; otherwise it opens the login popup.
 */
using UnityEngine;

public class leaderboardSwitch : MonoBehaviour {
	
	public GameObject globalListObj;
	public GameObject localListObj;
	
	public GameObject globalBgObj;
	public GameObject localBgObj;

	private RaycastHit hit;

	// Use this for initialization
	void Start () {
		// The global panel is the one shown at start.
		localBgObj.SetActive(false);
		localListObj.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			// Needs 3D colliders on the buttons. They are matched by GameObject name, so renaming
			// them stops the switch.
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.gameObject.name == "globalButt") {
					localBgObj.SetActive(false);
					localListObj.SetActive(false);
					
					globalBgObj.SetActive(true);
					globalListObj.SetActive(true);
				} else if (hit.collider.gameObject.name == "localButt") {
					localBgObj.SetActive(true);
					localListObj.SetActive(true);
					
					globalBgObj.SetActive(false);
					globalListObj.SetActive(false);
				
					// The fetch redraws the friend rows when its reply arrives, so the panel first
					// shows its previous contents.
					if (FB.IsLoggedIn) {
						Debug.Log("friend button...");
						LeaderBoardController leaderboardManager = LeaderBoardController.getInstance( FB.UserId );
						leaderboardManager.GetLeaderBoardData (DemoFaceBook.user_Name, StaticValue.highscore , LEADERBOARDTYPE.FB);
					} else {
						MenuControl mc = FindObjectOfType<MenuControl>();
						mc.mainMenuScreen.SetActive(false);
						mc.facebookLoginPopup.SetActive(true);
					}
				}
			}
		}
	}
}
