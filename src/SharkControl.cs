using UnityEngine;

public class SharkControl : MonoBehaviour {

    public Animator sharkAnimator;
    public int sharkAnimIndex = 1;

    public GameObject waterSplash;

    public GameManager gm;
	// Use this for initialization
	void Start () {
        gm = FindObjectOfType<GameManager>();
        waterSplash = GameObject.Find("WaterBubble");
	}
	
	// Update is called once per frame
	void Update () {

        // Runs once when the state reaches SharkEnd: the component then disables itself, so the
        // steps do not repeat while this object waits to be destroyed.
        if (sharkAnimator.GetCurrentAnimatorStateInfo(0).IsName("SharkEnd"))
        {
            enabled = false;
            Debug.Log("shark mode is ended...");
            gm.isSharkActive = false;
            gm.canGenerateBoulderAfterSharkMode = false;


            gm.StartCoroutine(gm.fixBoulderIssue());

            TopColControl tcc = FindObjectOfType<TopColControl>();

            tcc.gcs.CreateRandomPlatform(gm.lastGoldfishPos);
            tcc.goldFishCol.SetActive(false);
            gm.isGoldFishActive = false;

            // The game object holding the shark is found by its clone name, and the distance is
            // recorded only when it exists.
            GameObject sharkGrp = GameObject.Find("SharkObjects(Clone)");
            if (sharkGrp != null)
            {
                gm.sharkCreatedAtDistance = DistanceManager.distanceTraveled();
                gm.isSharkManagerOnce = true;
                PlayerPrefs.SetInt("sharkIndex", PlayerPrefs.GetInt("sharkIndex") + 1);
                Destroy(sharkGrp);
            }
        }
	}


    /// <summary>
    /// Uses the gm cached in Start; if none was found, this throws.
    /// </summary>
    void OnDestroy()
    {
        gm.isSharkActive = false;
    }
}
