using UnityEngine;
using System.Collections;

/// <summary>
/// Hazard that alternates a warning line (guide) and a strike along the same angle. Each cycle
/// lasts 4.5 s: a 3 s wait before the guide, then 1.5 s before the strike. On game over it clears
/// gm.isFrogBool and destroys itself.
/// </summary>
public class FrogControl : MonoBehaviour {

	//current references
	public Transform tongueObj,tongueGuidObj,frogObj;

	//current rotation
	public float rotZ;

	public GameManager gm;

    public float tongueShootTime = 2.0f;
    public int frogAttackIndex = 1;
	
	void Start (){
		//initialization
		gm = FindObjectOfType<GameManager>();
		
		//checks
		if (StaticValue.isGameOver){
			gm.isFrogBool = false;
			// Destroy only takes effect at the end of the frame, so the rest of Start still runs
			// after this.
			Destroy(this.gameObject);
		}

        //children init
        tongueObj = transform.FindChild("FrogTongue");
        tongueGuidObj = transform.FindChild("FrogTongueGuid");
        frogObj = transform.FindChild("Frog");

        //deactive
        tongueGuidObj.gameObject.SetActive(false);
        tongueObj.gameObject.SetActive(false);

        StartCoroutine("TongueGuid");
		
	}

    void Update (){
		//game over , destroy the object
		if (StaticValue.isGameOver){
			gm.isFrogBool = false;
			Destroy(this.gameObject);
		}
    }

    //tongue guidence coroutine
    IEnumerator TongueGuid()
    {
        //wait for start
        yield return new WaitForSeconds(3.0f);

        Debug.Log("play tongue guid...");
        //rotation
        rotZ = Random.Range(-35.0f, 35.0f);
        // Only Z changes, so the strike reuses this same rotZ and lands on the line that was
        // shown.
        tongueGuidObj.localEulerAngles = new Vector3(tongueGuidObj.localEulerAngles.x, tongueGuidObj.localEulerAngles.y, rotZ);
        Debug.Log("rotation : " +rotZ);
        //active
        tongueGuidObj.gameObject.SetActive(true);
        //deactive
        tongueObj.gameObject.SetActive(false);
        //anim play
        tongueGuidObj.gameObject.GetComponent<Animator>().Play("TongueGuidAnim");
        // The counter starts at 1 and is raised before the check. With maxFrog 5, the index runs 2
        // to 5, giving four strikes.
        frogAttackIndex++;
        if (frogAttackIndex <= StaticValue.maxFrog)
        {
            StartCoroutine("Tongue");
        }
        else
        {
            gm.isCat_FrogOnce = true;
            // Stores the diamond count at the moment the frog leaves.
            gm.diamondsCatFrogCreated = StaticValue.diamonds;

            //active bool in gamemanager for frog
            gm.isFrogActiveBool = false;
            PlayerPrefs.SetInt("frogIndex", PlayerPrefs.GetInt("frogIndex") + 1);
            Destroy(this.gameObject);
        }
    }

    //tongue attack coroutine
    IEnumerator Tongue()
    {
        //guide effect duration
        yield return new WaitForSeconds(1.5f);
        //deactive
        tongueGuidObj.gameObject.SetActive(false);
        //active
        tongueObj.gameObject.SetActive(true);

        //rotation
        tongueObj.localEulerAngles = new Vector3(tongueObj.localEulerAngles.x, tongueObj.localEulerAngles.y, rotZ);
        //anim play
        tongueObj.gameObject.GetComponent<Animator>().Play("TongueAnim");

        //next tongue
        StartCoroutine("TongueGuid");

        //last attack , play the frog down animation
        if(frogAttackIndex == 5)
            StartCoroutine("FrogDown");
    }

    //frog down coroutine
    IEnumerator FrogDown()
    {
        //wait for fight completed
        yield return new WaitForSeconds(1.5f);
        //play anim
        frogObj.gameObject.GetComponent<Animator>().SetBool("FrogDownBool", true);
    }
}
