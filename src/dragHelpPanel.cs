/*
 * Drags a tutorial page vertically: pressing on the object named TutPage stores the vertical gap
 * to the pointer, and holding keeps the panel's y under the pointer, clamped to 0..34.5 with x
 * pinned at 0.
 */
using UnityEngine;

public class dragHelpPanel : MonoBehaviour {

    RaycastHit hit;

    Vector3 offset;
    public float speed = 0.3f;
    public GameObject activeAchievement;
    public float vel;
    public bool isSnapBool;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 

        if(Input.GetMouseButtonDown(0))
        {
            isSnapBool = false;
            if(Physics.Raycast(ray,out hit,Mathf.Infinity))
            {
                if(hit.collider.gameObject.name == "TutPage")
                {
                    // Without this offset the page would jump so its origin sits under the
                    // pointer.
                    offset.y =  hit.point.y - transform.position.y;
                }
            }
        }

        if(Input.GetMouseButton(0))
        {
            if(Physics.Raycast(ray,out hit,Mathf.Infinity))
            {
                if(hit.collider.gameObject.name == "TutPage")
                {
                    transform.position= new Vector3(0f,Mathf.Clamp(hit.point.y - offset.y,0f,34.5f),transform.position.z);
                }
                
            }

        }

        if(Input.GetMouseButtonUp(0))
        {
            
        }

        // Easing runs only while isSnapBool is true, and each press clears it; it moves local x
        // toward activeAchievement's offsetX by SmoothDamp, not y.
        if(isSnapBool==true)
        {
            float t = activeAchievement.GetComponent<AchieveCol>().offsetX;
            transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, t, ref vel, speed),
                                    transform.localPosition.y, transform.localPosition.z);
        }
	}
}
