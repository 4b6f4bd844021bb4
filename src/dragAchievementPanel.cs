/*
 * Lets the player drag a row of achievement icons sideways and tap one to open its details. A
 * press records where on the row it landed, holding drags the row within fixed bounds, and a
 * release either opens the tapped achievement's popup or just lets go; after release the row eases
 * toward the x offset of activeAchievement.
 */
using UnityEngine;

public class dragAchievementPanel : MonoBehaviour {

    RaycastHit hit;

    Vector3 offset;
    public float speed=0.3f;

    public GameObject activeAchievement;

    public float vel;

    public bool isSnapBool;

    public string downName;

    public AchievementControl ac;
    public bool isMouseMove;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 

        if(Input.GetMouseButtonDown(0))
        {
            // A new press stops snapping and clears the movement flag, so only movement during
            // this press can cancel a tap.
            isSnapBool = false;
            isMouseMove = false;

            if(Physics.Raycast(ray,out hit,Mathf.Infinity))
            {
                if(hit.collider.gameObject.tag == "achievementIcons")
                {
                    // Storing the gap between the hit point and the row keeps the row from jumping
                    // under the finger when the drag starts.
                    offset.x =  hit.point.x - transform.position.x;
                    downName = hit.collider.gameObject.name;

                }
            }
        }

        if(Input.GetMouseButton(0))
        {

            if(Physics.Raycast(ray,out hit,Mathf.Infinity))
            {
                if(hit.collider.gameObject.tag == "achievementIcons")
                {
				Debug.Log("+-> "+Input.GetAxis("Mouse X"));
				// Only a per-frame Mouse X delta with magnitude between 0.2 and 1.1 counts as a
				// drag; smaller jitter or faster swipes leave isMouseMove unset.
				if(Input.GetAxis("Mouse X")<-0.2f && Input.GetAxis("Mouse X")>-1.1f || 
				   Input.GetAxis("Mouse X")>0.2f && Input.GetAxis("Mouse X")<1.1f)
				{
					isMouseMove=true;
				}

                // Row x follows the pointer minus the stored offset, clamped to -27.5..0.
                transform.position= new Vector3(Mathf.Clamp(hit.point.x - offset.x,-27.5f,0.0f),transform.position.y,transform.position.z);
                }
                
 
            }
        }

        if(Input.GetMouseButtonUp(0))
        {
			isSnapBool=true;
            // hit still holds the last raycast result from a held frame, so a tap means the
            // pointer ended on the same icon it started on with no qualifying movement. Icon names
            // 1 to 12 pick a handler; any other matching name still opens the popup without one.
            if( hit.collider != null && hit.collider.gameObject.name == downName && isMouseMove==false)
            {
                if(hit.collider.gameObject.name == "1" )
                {
                    ac.DiamondJunkie();
                }
                else if(hit.collider.gameObject.name == "2")
                {
                    ac.JungleExplorer();
                }
                else if(hit.collider.gameObject.name == "3")
                {
                    ac.QueenOfTheSky();
                }
                else if(hit.collider.gameObject.name == "4")
                {
                    ac.SpacedOut();
                }
                else if(hit.collider.gameObject.name == "5")
                {
                    ac.BrodyLicious();
                }
                else if(hit.collider.gameObject.name == "6")
                {
                    ac.QueenOfKitters();
                }
                else if(hit.collider.gameObject.name == "7")
                {
                    ac.Froghopper();
                }
                else if(hit.collider.gameObject.name == "8")
                {
                    ac.BullCatcher();
                }
                else if(hit.collider.gameObject.name == "9")
                {
                    ac.HighElyer();
                }
                else if(hit.collider.gameObject.name == "10")
                {
                    ac.ShieldMaiden();
                }
                else if(hit.collider.gameObject.name == "11")
                {
                    ac.EveTrophy();
                }
                else if(hit.collider.gameObject.name == "12")
                {
                    ac.HerHighnessLucy();
                }

                ac.achievementPopupScreen.SetActive(true);
            }

        }

        if(isSnapBool==true)
        {
            float t = activeAchievement.GetComponent<AchieveCol>().offsetX;
            // SmoothDamp eases local x toward the target with speed as the smoothing time, keeping
            // its velocity in vel between frames; from -10 toward -5 it covers the gap in roughly
            // 0.3 seconds.
            transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, t, ref vel, speed),
                                     transform.localPosition.y, transform.localPosition.z);
        }
	}
}
