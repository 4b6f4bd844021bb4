/*
 * Shows a tap-to-start screen: Start pauses time and hides the HUD, and the first tap either opens
 * the heart-flies tutorial while heartFliesTutIndex is still 0 or resumes play with a countdown,
 * then removes this object.
 */
using UnityEngine;

public class mainTutTap : MonoBehaviour {

    public GameManager gm;

	// Use this for initialization
	void Start () {

        gm = FindObjectOfType<GameManager>();
		Time.timeScale=0;
        gm.GameTopHUD.SetActive(false);
        gm.GameBottonHUD.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Taps are ignored while ads are showing; Update still runs at timeScale 0, so input works
		// during the pause.
		if (StaticValue.isShowAds) {
			return;
		}
        if (Input.GetMouseButtonDown(0))
        {
			if(PlayerPrefs.GetInt("heartFliesTutIndex")==0)
			{
	            gm.GameTopHUD.SetActive(false);
	            gm.GameBottonHUD.SetActive(false);

	            Instantiate(gm.heartFliesTut, new Vector3(0f, 0f, -3), Quaternion.identity);
				PlayerPrefs.SetInt("heartFliesTutIndex",1);
			}
			else
			{
				Time.timeScale=1f;
				GUIControl.instance.countDown = Instantiate(gm.countDownObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
	            gm.GameTopHUD.SetActive(true);
	            gm.GameBottonHUD.SetActive(true);
			}

            Destroy(gameObject);
        }
	}
}
