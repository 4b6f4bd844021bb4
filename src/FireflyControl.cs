/*
 * Moves a firefly group down from above onto Lucy, carries her for a boost distance and then flies
 * it away. Update runs three phases. While descending, it first stops one unit above Lucy, where
 * catchLucy frees the lead firefly, then drops to her height, where resumeHalt attaches the group
 * to her. It rides with her while distanceToTravelByFireFly is nonzero, and rises once that
 * reaches zero, after which the object destroys itself. The flags isGoingDown and isGoingUp hold
 * the current phase.
 */
using UnityEngine;

public class FireflyControl : MonoBehaviour {
	public bool isGoingUp;
	private Vector3 START_POS = new Vector3 (0, 15f, 0);
	private Vector3 HALT_POS = new Vector3 (0, 6.5f, 0);
	private Vector3 END_POS = new Vector3 (0, 5.5f, 0);
	private bool isGoingDown;
	public GameObject leadFireFly;
	public GameObject lucyObj;
	public GameManager gm;
	// Use this for initialization
	void Start () {
		lucyObj = GameObject.Find ("Lucy");
		gm = FindObjectOfType<GameManager> ();
		// The halt point follows Lucy's height at spawn time, so the end point is exactly her
		// height.
		HALT_POS = new Vector3 (START_POS.x, lucyObj.transform.position.y + 1, START_POS.z);
		END_POS = new Vector3 (HALT_POS.x, HALT_POS.y - 1, HALT_POS.z);
		isGoingDown = true;
		transform.position = START_POS;
		FireFlyBehaviour.goUpward = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isGoingDown) {
			if(transform.position.y >HALT_POS.y){
				// Dividing by the remaining gap makes each step about 5 units per second. From y
				// 15 to a halt at 6.5 with deltaTime 0.02, t is 0.1/8.5 and the step is 0.1. Once
				// t reaches 1, Lerp lands exactly on the target, which the equality checks below
				// rely on.
				transform.position = Vector3.Lerp(transform.position, HALT_POS, Time.deltaTime * 5f / -(HALT_POS.y -transform.position.y));
			}
			else if(transform.position.y > END_POS.y){
				transform.position = Vector3.Lerp(transform.position, END_POS, Time.deltaTime * 5f / -(END_POS.y - transform.position.y));
			}
			// Unity's Vector3 equality allows a tiny tolerance, so these branches fire on the
			// frame the Lerp arrives.
			if (transform.position == HALT_POS) {
				catchLucy ();
				gm.isFirefliesActiveBool = true;
				Debug.Log ("catchLucy");
			} else if (transform.position == END_POS) {
				resumeHalt ();
			}
		} 
		else if((LucyControl.distanceToTravelByFireFly == 0) && !(isGoingUp))
		{
			leaveLucy();
		}
		if (isGoingUp) {
			transform.position = Vector3.Lerp(transform.position, START_POS, Time.deltaTime * 10f / (START_POS.y - transform.position.y));
			if(transform.position == START_POS)
			{
				Destroy(gameObject);
			}
		}
	}

	void catchLucy(){
		leadFireFly.transform.parent = null;
	}

	void resumeHalt(){
		leadFireFly.transform.parent = gameObject.transform;
		gameObject.transform.parent = lucyObj.transform;
		transform.localPosition = new Vector3 (0, 0, 0);
		leadFireFly.transform.localPosition = new Vector3 (0, 1.2f, 0);
		isGoingDown = false;
        // A positive stored booster value is used once and then deleted. Otherwise the distance
        // comes from the FIREFLY_BOOST_DISTANCE table, indexed by the current booster level.
        if(PlayerPrefs.GetInt("minigameFireFlyBooster") > 0 && PlayerPrefs.HasKey("minigameFireFlyBooster")) {
            print("playerpref " + PlayerPrefs.GetInt("minigameFireFlyBooster"));
            LucyControl.distanceToTravelByFireFly = PlayerPrefs.GetInt("minigameFireFlyBooster");
            PlayerPrefs.DeleteKey("minigameFireFlyBooster");
        }
        else {
           LucyControl.distanceToTravelByFireFly = StaticValue.FIREFLY_BOOST_DISTANCE[StaticValue.fireFlyBooster];
        }
        print("FireFly Timer: " + LucyControl.distanceToTravelByFireFly);  
	}

	void leaveLucy(){
		Debug.Log ("leave lucy ...");
		isGoingUp = true;
		gameObject.transform.parent = null;
		transform.position = lucyObj.transform.position + new Vector3(0,0.8f,0);
		// The flight target is 23 units above the release point, and the rise in Update moves
		// about 10 units per second toward it.
		START_POS = transform.position + new Vector3 (0, 23f, 0);
		// Releasing Lucy also marks the game as started and reloads maxFirefly from the saved
		// upgrade level.
		StaticValue.isGameStart = true;
		StaticValue.maxFirefly = PlayerPrefs.GetInt ("upgradeFirefly");
	}
}
