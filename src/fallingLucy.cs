/*
 * Animates a falling character down to the unconscious character object, then swaps one for the
 * other. Each time it is enabled it logs how long play lasted, restarts that timer, reports a new
 * best distance bucket and calls chartboostControl.ShowChartboostAds.
 */
using UnityEngine;

public class fallingLucy : MonoBehaviour
{
    public GameManager gm;
    public Transform lucyUnconObj;
    public float speed=0.3f;

	// Use this for initialization
	void Start () {
        gm = FindObjectOfType<GameManager>();
        lucyUnconObj=gm.lucyUnconciousObj.transform;

	}
    void OnEnable()
    {
        Debug.Log("OnEnable fallingLucy ");
        EventManager.sendEvent (AnalyticEvent.GAME_PLAY_DURATION,
            "Duration in Minutes",
            EventManager.toMinute(Time.time-EventManager.gamePlayStartTime),
            string.Empty,string.Empty);
        EventManager.gamePlayStartTime = Time.time;
		sendScoreRange ();
		chartboostControl.ShowChartboostAds ();
    }

    void sendScoreRange ()
    {
		int scoreInterval = 1000;
		int prevIndex = PlayerPrefs.GetInt (AnalyticEvent.scoreRangeKey);
        
		// Buckets are 1000 wide and numbered from 1: a distance of 2350 gives bucket 3 and the
		// event "Distance Range 2000-3000". Only a bucket above the stored one is reported and
		// saved.
		int currentIndex = (int)(DistanceManager.distanceTraveled () / scoreInterval) + 1;
		if (prevIndex < currentIndex) {
			PlayerPrefs.SetInt (AnalyticEvent.scoreRangeKey, currentIndex);
			EventManager.sendEvent ("Distance Range " + ((currentIndex - 1) * scoreInterval) + "-" + (currentIndex * scoreInterval));

			// A stored 0 or missing value under rateKey brings up the alert dialog prefab.
			if (PlayerPrefs.GetInt (StaticValue.rateKey) == 0) {
				Instantiate (Resources.Load ("Prefabs/AlertDialog")as GameObject);
			}
		}
    }

	
	// Update is called once per frame
	void Update () 
    {
        float distance = Vector3.Distance(transform.position, lucyUnconObj.position);

        if(distance > 0.25f)
        {
            transform.Translate(Vector3.down * speed * Time.deltaTime);
        }
        else
        {
            gameObject.SetActive(false);
            gm.lucyUnconciousObj.SetActive(true);
        }
	}
}
