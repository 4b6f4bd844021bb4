/*
 * Scrolls a leaderboard list vertically, casting rays through lbCam instead of the main camera so
 * it responds to presses on the globalLBList or localLBList objects seen through that camera.
 */
using UnityEngine;

public class dragLBPanel : MonoBehaviour {

    RaycastHit hit;

    Vector3 offset;
    public float speed = 0.3f;
    public GameObject activeAchievement;
    public float vel;
    public bool isSnapBool;
    public Camera lbCam;

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Ray ray = lbCam.ScreenPointToRay(Input.mousePosition); 

        if(Input.GetMouseButtonDown(0))
        {
            isSnapBool = false;
            if(Physics.Raycast(ray,out hit))
            {
                if(hit.collider.gameObject.name == "globalLBList" || hit.collider.gameObject.name == "localLBList")
                {
                    offset.y =  hit.point.y - transform.localPosition.y;
                }
            }

        }

        if(Input.GetMouseButton(0))
        {
            if(Physics.Raycast(ray,out hit)){
                Debug.Log("hit : "+hit.collider.gameObject.tag);
                if(hit.collider.gameObject.name == "globalLBList" || hit.collider.gameObject.name == "localLBList")
                {
                    // Local y follows the pointer minus the press offset, clamped to 0..3.5; x is
                    // reset to 0 and z to 2 on every drag frame.
                    transform.localPosition = new Vector3(0f,Mathf.Clamp(hit.point.y - offset.y,0f,3.5f),2f);
                }
                
            }
        }

	}
}
