/*
 * Moves the player body each physics step, then applies keyboard and tilt steering with horizontal
 * wrap-around. While any boost flag is set, whether its own or the GameManager's, the body is held
 * rising by a reset velocity plus upward force. Trigger contacts are handled by tag or name.
 * Hazards cost a life unless a shield, red bull or super mode absorbs them. Pickups start timed
 * coroutines, and a game-over collider freezes the body and hands off to the GameManager's end
 * sequence. Child sprites are swapped to show rising, falling or shocked states.
 */
using UnityEngine;
using System.Collections;

public class LucyControl : MonoBehaviour {
	private Vector3 dir;
	public GameObject shockLucy;
	public GameObject normalLucy;
	/// <summary>
	/// Static, so one value is shared by every instance; it is true only while local vertical
	/// velocity is positive.
	/// </summary>
	public static bool upWardJumping = false;
	public GameObject goingDownLucy;
	public GameManager gm;
	public bool isSuperLucyActiveBool;
	public bool isRedBullActiveBool;
	public bool isShieldActiveBool;
	public bool isGreenAppleActiveBool;
	public GameObject superLucyPref;
	public GameObject lucyPlayer;
	public GameObject redbullFlyPref;
	public GameObject lucyRedBullFly;
	public GameObject shieldPref;
	private int dirtn = 1;
	private float playerLeftRightSpeed = 1.5f;
	private float movementSpeed = 5.0f;
	private float speed = 10.0f;
    public int lucyLife = 1;
	public int tempSpeed =800;
	public static int distanceToTravelByFireFly;
	public bool isExtraTapBool = true;
	/// <summary>
	/// Becomes -1 while the green apple flag is set, reversing both keyboard and tilt steering.
	/// </summary>
	private int dirOffset = 1;
	public Camera guiCam;
	private RaycastHit extraHit;

	void Start () {
		// FixedUpdate and the trigger handlers use gm, so a GameManager must be in the scene at
		// startup.
		gm = FindObjectOfType (typeof(GameManager)) as GameManager;
	}

	void FixedUpdate () {
		DirectionDetector ();
		if (StaticValue.isGameStart) {
			if (isSuperLucyActiveBool) {
				if (lucyPlayer.activeSelf)
					lucyPlayer.SetActive (false);
				// Resetting velocity to a small upward value before adding force keeps the climb
				// from accumulating. When several flags are set together, each branch repeats this
				// and adds force again.
				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
				rigidbody.AddForce(new Vector3(0, tempSpeed, 0), ForceMode.Force);
			}
			if (isRedBullActiveBool) {
				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
				rigidbody.AddForce(new Vector3(0, tempSpeed, 0), ForceMode.Force);
			}

			if (gm.isBonusActiveBool) {
				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
				rigidbody.AddForce (new Vector3 (0, tempSpeed, 0), ForceMode.Force);
			}

			if (gm.isExtraFlyBool) {
				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
				rigidbody.AddForce (new Vector3 (0, tempSpeed, 0), ForceMode.Force);
			}

			if (gm.isFirefliesActiveBool) {
				Debug.Log ("fire fly active : " + gm.isFirefliesActiveBool);
				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
				rigidbody.AddForce(new Vector3(0, tempSpeed, 0), ForceMode.Force);
				// Fireflies end once the distance traveled reaches StaticValue.maxFirefly, not
				// after a timer.
				if (DistanceManager.distanceTraveled () >= StaticValue.maxFirefly) {
					Debug.Log ("----------- fire fly switch off...   " + StaticValue.maxFirefly);
					gm.isFirefliesActiveBool = false;
					distanceToTravelByFireFly = 0;
				}
			}

			if(gm.isRevieveActive){

				rigidbody.velocity = new Vector3 (0, 0.5f, 0);
			    rigidbody.AddForce(new Vector3(0, 2000, 0), ForceMode.Force);
			}

			LucyInput ();
		}
	}
	
	void LucyInput(){
		if (isGreenAppleActiveBool) {
			dirOffset = -1;
		} else {
			dirOffset = 1;
		}

		// Passing -4.94 moves the body to 5.08 and passing 5.08 moves it to -4.94, so leaving one
		// side re-enters from the other.
		if (transform.position.x < -4.94f) {
			transform.position = new Vector3 (5.08f, transform.position.y, transform.position.z);
		} else if (transform.position.x > 5.08f) {
			transform.position = new Vector3 (-4.94f, transform.position.y, transform.position.z);
		}

		transform.Translate (Input.GetAxis ("Horizontal") * dirOffset * Time.deltaTime * dirtn * movementSpeed,0,0);
		
		dir = Vector3.zero;
		
		// For example, acceleration.x 0.8 gives 0.8*1.5 = 1.2, which is normalized to 1; a 0.02
		// step times speed 10 then moves 0.2 units.
		dir.x = Input.acceleration.x * dirOffset * dirtn * playerLeftRightSpeed;
		
		if(dir.magnitude > 1)
			dir.Normalize();
		
		dir *= Time.deltaTime;
		
		transform.Translate (dir*speed);
		ExtraTap ();
	}

	void ExtraTap(){
		if (Input.GetMouseButtonDown (0)) {
			// The extra jump works only while isExtraTapBool is true and costs 2 diamonds. The
			// pre-spend count goes to tempDiamonds, and the new total is saved at once.
			if (isExtraTapBool && StaticValue.diamonds >= 2) {
				StaticValue.tempDiamonds = StaticValue.diamonds;
				StaticValue.diamonds -= 2;
				PlayerPrefs.SetInt ("diamonds", StaticValue.diamonds);
				isExtraTapBool = false;
				rigidbody.velocity = new Vector3 (0, 18.5f, 0);
				rigidbody.AddForce (new Vector3 (0, 200, 0), ForceMode.Force);
			}
		}
	}
	
	void DirectionDetector(){
		// Velocity is read in local space, and zero vertical velocity counts as falling.
		if (transform.InverseTransformDirection (rigidbody.velocity).y > 0) {
			upWardJumping = true;
		} else {
			upWardJumping = false;
		}

		if (!StaticValue.isGameStart)
			return;
		
		// Each branch fires only when the wrong sprite is showing, so the swap happens once per
		// change of direction.
		if (upWardJumping && goingDownLucy.activeInHierarchy) {
			goingDownLucy.SetActive(false);
				lucyPlayer.SetActive(true);
		}

		if (!upWardJumping && lucyPlayer.activeInHierarchy) {
			lucyPlayer.SetActive(false);
				goingDownLucy.SetActive(true);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// A shield absorbs the hit first, then red bull; an unprotected hit outside firefly mode
		// shocks Lucy and costs a life. The jellyfish is pooled in every case.
		if (other.collider.tag == "JellyFish") {
			Debug.Log ("jelly : " + other.collider.gameObject.name);

			if(isShieldActiveBool){
				StartCoroutine(ShieldPowerupRemove());
			}else if(isRedBullActiveBool){
				exitRedBullOnHit();
			}else if (!isSuperLucyActiveBool){
				if(!gm.isFirefliesActiveBool) {
					onCollisionDeactivateNormalLucy();
					shockLucy.SetActive(true);
					shockLucy.audio.Play();
					LosingLife();
					Invoke("EndShockLucy", 0.8f);
					}
			}
			other.collider.gameObject.GetComponent<PooledObject> ().Kill ();
		}
		// Red bull is checked before shield, the reverse of the jellyfish order. The boulder is
		// always destroyed and a blast is spawned at its position.
		if (other.collider.tag == "Boulder") {
			if(isRedBullActiveBool){
				exitRedBullOnHit();
			}else if(isShieldActiveBool){
				StartCoroutine(ShieldPowerupRemove());
			} else if(!isSuperLucyActiveBool && !isShieldActiveBool &&!isRedBullActiveBool){
				Debug.Log ("boulder : " + other.collider.gameObject.name);
				// With no protection active this still runs the shield-removal coroutine; it finds
				// no shield child and leaves the flag alone.
				StartCoroutine(ShieldPowerupRemove());
				LosingLife();
			}
			Destroy(other.collider.gameObject);
			Instantiate(gm.boulderBlashEffect,other.collider.transform.position,Quaternion.Euler(0,0,0));
		}

		// During super mode without a shield, no branch matches and the hit is ignored.
		if (other.collider.tag == "FrogTongue" ||other.collider.gameObject.name == "laser") {
			if(isRedBullActiveBool){
				exitRedBullOnHit();
			}else if(!isSuperLucyActiveBool && !isShieldActiveBool){
				onCollisionDeactivateNormalLucy();
				shockLucy.SetActive(true);
				shockLucy.audio.Play();
				LosingLife();
				Invoke("EndShockLucy",0.8f);
			}else if(isShieldActiveBool){
				StartCoroutine(ShieldPowerupRemove());
			}
			Debug.Log ("frog tongue : " + other.collider.gameObject.name);
		}
		
		// Both powerup pickups are ignored during red bull, super mode or fireflies. Collecting
		// one ends any shield and increments a PlayerPrefs counter.
		if (other.collider.tag == "SuperLucy" && !isRedBullActiveBool &&!isSuperLucyActiveBool){
			if(!gm.isFirefliesActiveBool) {
				StartCoroutine(ShieldPowerupRemove());
				isSuperLucyActiveBool = true;
				PlayerPrefs.SetInt("superlucyIndex", PlayerPrefs.GetInt("superlucyIndex") + 1);
				StartCoroutine("SuperLucyTimer");
			}
		}
		
		if (other.collider.tag == "RedBull" && !isSuperLucyActiveBool &&!isRedBullActiveBool) {
			if(!gm.isFirefliesActiveBool) {
				StartCoroutine(ShieldPowerupRemove());
				isRedBullActiveBool = true;
				PlayerPrefs.SetInt("redbullIndex", PlayerPrefs.GetInt("redbullIndex") + 1);
				// Started by name so that StopCoroutine with the same string in exitRedBullOnHit
				// can cancel it.
				StartCoroutine("RedBullTimer");
			}
		}
		
		if (other.collider.tag == "Shield" && !isRedBullActiveBool && !isSuperLucyActiveBool){
			ShieldPowerupActive();
			PlayerPrefs.SetInt("shieldIndex", PlayerPrefs.GetInt("shieldIndex") + 1);
		}
		
		if (other.collider.gameObject.name == "GameOverCol") {
			Debug.Log("my game is over...");
			gm.smokeTrail.SetActive(false);
			gm.isBoulderActiveBool = false;
				gm.isSharkActive = false;
				gm.isFrogActiveBool = false;
				gm.isCatActiveBool = false;
				gm.canGenerateBoulderAfterSharkMode = true;
				// Kinematic stops physics from moving the body before the GameManager clears
				// objects and plays its end animation.
				transform.rigidbody.isKinematic = true;
			gm.DestroyGameOverObjects();
				
				lucyPlayer.SetActive(false);
				goingDownLucy.SetActive(false);
				gm.fallingLucyObj.SetActive(true);
				gm.fallingLucyObj.transform.position = gm.lucyUnconciousObj.transform.position + Vector3.up * 20f;
				StaticValue.showHighscoreEffBool = true;
				int highscore = StaticValue.getHighScore ();
				gm.gameOverHighscoreTxt.text = highscore.ToString ();
				gm.gameOverScoreTxt.text = StaticValue.score.ToString ();
				gm.gameOverDiamondTxt.text = StaticValue.diamonds.ToString ();
				StartCoroutine(gm.GameOverAnim());

		}
		if (other.collider.gameObject.name == "SharkCol") {
			Debug.Log("hit shark collider...");
		}
	}
	
	void EndShockLucy(){
		// Runs 0.8 seconds after a shock; the normal sprite returns only if the red bull flyer
		// isn't showing.
		if (!lucyRedBullFly.activeInHierarchy){
			normalLucy.SetActive(true);
			Debug.Log("EndShockLucy : activate normal lucy");
		}
		shockLucy.SetActive(false);
	}
	
	public void ShieldPowerupActive(){
		if (isShieldActiveBool)
			return;
		isShieldActiveBool = true;
		GameObject objA = Instantiate(shieldPref,transform.position,Quaternion.identity) as GameObject;
		objA.transform.parent = transform;
		objA.transform.localPosition = new Vector3(0,0,-0.1f);
		// ShieldPowerupRemove finds the shield child by this name, so the two must match.
		objA.name = "shieldpowerup";
	}
	
	public IEnumerator ShieldPowerupRemove(){
		// The child is found before the one-second wait for the remove animation. The flag stays
		// true during the wait, so hits in that second still take the shield branch. With no
		// shield child, nothing changes.
		Transform shieldTransObj = transform.FindChild("shieldpowerup");
		if(shieldTransObj != null){
			shieldTransObj.GetComponent<Animator>().SetBool("shieldRemoveBool",true);
		}
		yield return new WaitForSeconds(1f);
		if(shieldTransObj != null){
			isShieldActiveBool = false;
			Destroy(shieldTransObj.gameObject);
		}
	}
	
	public IEnumerator SuperLucyTimer (){
		GameObject obj = Instantiate(superLucyPref,transform.position,Quaternion.identity) as GameObject;
		obj.transform.parent = transform;
		lucyPlayer.SetActive(false);
		yield return new WaitForSeconds(StaticValue.maxSuperlucy);
		isSuperLucyActiveBool = false;
		lucyPlayer.SetActive(true);
		Destroy(obj);
	}
	
	public IEnumerator RedBullTimer (){
		Debug.Log ("start red bull... " + StaticValue.maxRedbull);
		// Parented to the main camera at local (0,-10,10), so the effect follows the view.
		GameObject obj = Instantiate(redbullFlyPref,new Vector3(0,0,0),Quaternion.identity) as GameObject;
		obj.transform.parent = Camera.main.transform;
		obj.transform.localPosition = new Vector3(0,-10,10);
		Debug.Log ("max red bull timer : " + StaticValue.maxRedbull);
		yield return new WaitForSeconds(StaticValue.maxRedbull);
		lucyRedBullFly.SetActive (false);
		isRedBullActiveBool = false;
		lucyPlayer.SetActive(true);
		Debug.Log ("end red bull...");
	}
	
	private void exitRedBullOnHit(){
		// Ends the timer early and repeats its closing steps, so the flags and sprites match a
		// normal expiry.
		StopCoroutine("RedBullTimer");
		lucyRedBullFly.SetActive(false);
		isRedBullActiveBool = false;
		lucyPlayer.SetActive(true);
		Debug.Log("end red bull...");
	}
	
	public void StartGreenApple(){
		StartCoroutine ("GreenAppleTimer");
	}
	
	public IEnumerator GreenAppleTimer(){
		yield return new WaitForSeconds(StaticValue.maxApple);
		isGreenAppleActiveBool = false;
		
		GameObject objPar = GameObject.Find ("GreenAppleParEff(Clone)");
		if (objPar != null) {
			Destroy(objPar);
		}
	}
	
	void LosingLife(){
		// Uses StaticValue.lucyLife, not the lucyLife field. At 1, the first hit drops it to 0 and
		// updates the HUD. The next hit clears isGameStart, which stops the boosts and input.
		if (StaticValue.lucyLife > 0) {
			StaticValue.lucyLife--;
			GUIControl guiC = FindObjectOfType(typeof(GUIControl)) as GUIControl;
			guiC.UpdateHUDLife();
		} else {
			StaticValue.isGameStart = false;
			StaticValue.isGameOver = true;
			Debug.Log("Game is over...");
		}
	}
	
	void onCollisionDeactivateNormalLucy(){
		goingDownLucy.SetActive(false);
		normalLucy.SetActive(false);
	}
}
