/*
 * Runs a timed laser-cat attack entirely through chained Invoke calls. Guide lines grow step by
 * step at random angles until StaticValue.maxCat steps have passed. Then the eyes glow and lasers
 * fire along the same angles. This repeats for three rounds, after which the cat animates out. It
 * then records the encounter in GameManager and PlayerPrefs and destroys itself. Each method
 * schedules the next, so the order and timing of the Invoke chain is the whole control flow.
 */
using UnityEngine;

public class LaserCatControl : MonoBehaviour {

	public Transform laserCatObj;
	public Transform laserCatEyeObj;
	public Transform leftLaserObj;
	public Transform rightLaserObj;
	
	public GameObject leftGuid;
	public GameObject rightGuid;
	/// <summary>
	/// Seconds between guide-line growth steps within a round.
	/// </summary>
	public float guidLineScaleTime = 0.5f;
	
	/// <summary>
	/// Growth steps taken in the current round. It is reset to 0 when a new round starts.
	/// </summary>
	public int scaleIndex = 0;
	
	/// <summary>
	/// Stored so that throwLaser fires along exactly the angles the guides showed.
	/// </summary>
	private float lAngle;
	private float rAngle;
	
	/// <summary>
	/// Completed attack rounds. With the check in GlowToNormalEye, values 0 and 1 start another
	/// round, so three attacks run in total.
	/// </summary>
	public int CatAttackIndex = 0;
	
	public GameManager gm;
	
	
	// Use this for initialization
	void Start () {
		gm = FindObjectOfType<GameManager>();
		laserCatObj = transform.FindChild("LaserCat");
		laserCatEyeObj = laserCatObj.FindChild("Laser_Cat_02");
		leftLaserObj = laserCatObj.FindChild("LeftLaser");
		rightLaserObj = laserCatObj.FindChild("RightLaser");
		
		leftLaserObj.gameObject.SetActive(false);
		rightLaserObj.gameObject.SetActive(false);
		
		// Starts the chain after 2 seconds. Nothing else drives the attack.
		Invoke("scaleGuidLine",2.0f);
	}
	
	private void scaleGuidLine () {
		leftGuid.gameObject.SetActive(true);
		rightGuid.gameObject.SetActive(true);
		leftLaserObj.gameObject.SetActive(false);
		rightLaserObj.gameObject.SetActive(false);
		
		// Angles are picked only on a round's first step, so the guides keep their direction while
		// they lengthen. Left falls between -30 and 10 degrees, right between -10 and 30.
		if (scaleIndex == 0) {
			lAngle = Random.Range(-30.0f,10.0f);
			rAngle = Random.Range(-10.0f,30.0f);
			
			leftGuid.transform.localEulerAngles = new Vector3(leftGuid.transform.localEulerAngles.x,
					leftGuid.transform.localEulerAngles.y, lAngle); 
			rightGuid.transform.localEulerAngles = new Vector3(rightGuid.transform.localEulerAngles.x,
					rightGuid.transform.localEulerAngles.y, rAngle);
		}
		
		scaleIndex++;
		
		// Each step adds 1 to the y scale. After the reset to 0 in GlowToNormalEye, a round with
		// maxCat 3 leaves both guides at y scale 3.
		leftGuid.transform.localScale = new Vector3(leftGuid.transform.localScale.x,leftGuid.transform.localScale.y + 1.0f,
				leftGuid.transform.localScale.z);
		rightGuid.transform.localScale = new Vector3(rightGuid.transform.localScale.x,rightGuid.transform.localScale.y + 1.0f,
				rightGuid.transform.localScale.z);
		
		leftGuid.transform.localPosition = new Vector3(leftGuid.transform.localPosition.x,leftGuid.transform.localPosition.y,
				-1.0f);
		rightGuid.transform.localPosition = new Vector3(rightGuid.transform.localPosition.x,rightGuid.transform.localPosition.y,
				-1.0f);
		
		// scaleIndex is incremented before this test, so maxCat 3 gives calls with index 1, 2 and
		// 3, then goes on to the eye glow and the shot.
		if (scaleIndex < StaticValue.maxCat) {
			Invoke("scaleGuidLine",guidLineScaleTime);
		} else {
			Debug.Log("glow cat eyes...");
			// Cleared here before the shot and set again in GlowToNormalEye, so the flag brackets
			// each attack.
			laserCatEyeObj.GetComponent<Animator>().SetBool("GlowToNormalBool",false);
			Invoke("throwLaser",1.0f);
		}
	}
	
	private void throwLaser () {
		// Only z is set, to the angle stored on the round's first step.
		leftLaserObj.localEulerAngles = new Vector3(0, 0, lAngle);
		rightLaserObj.localEulerAngles = new Vector3(0, 0, rAngle);
		
		leftGuid.gameObject.SetActive(false);
		rightGuid.gameObject.SetActive(false);
		leftLaserObj.gameObject.SetActive(true);
		rightLaserObj.gameObject.SetActive(true);
		leftLaserObj.GetComponent<Animator>().Play("LaserAnim");
		rightLaserObj.GetComponent<Animator>().Play("LaserAnim");
		
		Invoke("GlowToNormalEye",2.0f);
	}
		
	private void GlowToNormalEye () {
		laserCatEyeObj.GetComponent<Animator>().SetBool("GlowToNormalBool",true);
		if (CatAttackIndex < 2) {
			CatAttackIndex++;
			scaleIndex = 0;
			// Collapses the guides so the next round grows them from nothing.
			leftGuid.transform.localScale = new Vector3(1.0f, 0, 1.0f);
			rightGuid.transform.localScale = new Vector3(1.0f, 0, 1.0f);
			Invoke("scaleGuidLine",1.0f);
		} else {
			Invoke("LaserCatOut",1.0f);
		}
	}
	
	private void LaserCatOut () {
		laserCatObj.GetComponent<Animator>().Play("LaserCatOutAnim");
		Invoke("DestroyLaserCat",1.0f);
	}
	
	private void DestroyLaserCat () {
		// Tells GameManager the cat is gone and stores the current diamond count.
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first cat stores catIndex 1.
		gm.isCat_FrogOnce = true;
		gm.diamondsCatFrogCreated = StaticValue.diamonds;
		gm.isCatActiveBool = false;
		PlayerPrefs.SetInt("catIndex", PlayerPrefs.GetInt("catIndex") + 1);
		Destroy(gameObject);
	}
}
