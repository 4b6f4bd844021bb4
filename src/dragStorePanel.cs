/*
 * Drags a store item strip sideways, keeping its own BoxCollider off until a real horizontal drag
 * begins. A press on StoreItems records the pointer offset, holding moves the strip between
 * leftMax and 0, and a release over StoreItems turns the collider off again.
 */
using UnityEngine;

public class dragStorePanel : MonoBehaviour {

    RaycastHit hit;

    Vector3 offset;
    public bool runOnce=true;
    public bool isMouseMove;

    public float leftMax;

	// Use this for initialization
	void Start () {
        transform.GetComponent<BoxCollider>().enabled=false;
	}

    // Update is called once per frame
    void Update()
    {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray,out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == "StoreItems")
				{
					offset.x =  hit.point.x - transform.position.x;
				}
			}
		}
		
		if(Input.GetMouseButton(0))
		{
			if(Input.GetMouseButton(0))
			{
				
				if(Input.GetAxis("Mouse X")<-0.2f && Input.GetAxis("Mouse X")>-1.1f || 
				   Input.GetAxis("Mouse X")>0.2f && Input.GetAxis("Mouse X")<1.1f)
				{
					isMouseMove=true;
					// runOnce limits this to the first qualifying move: the collider is enabled
					// and the offset re-measured from a fresh raycast. It is reset only by a
					// release over StoreItems, so a release elsewhere leaves the collider on.
					if(runOnce==true)
					{
						runOnce=false;						
						transform.GetComponent<BoxCollider>().enabled=true;
						if(Physics.Raycast(ray,out hit,Mathf.Infinity))
						{
							Debug.Log(Input.GetAxis("Mouse X"));
							
							if(hit.collider.gameObject.name == "StoreItems")
							{
								offset.x =  hit.point.x - transform.position.x;
							}
						}
					}

				}
				else
				{
					isMouseMove=false;
				}
			}
			
			if(Physics.Raycast(ray,out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == "StoreItems")
				{
					// leftMax is the left limit and 0 the right.
					transform.position= new Vector3(Mathf.Clamp(hit.point.x - offset.x,leftMax,0.0f),transform.position.y,transform.position.z);

				}
			}
		}
		
        if(Input.GetMouseButtonUp(0))
        {
			if(Physics.Raycast(ray,out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == "StoreItems")
				{
					transform.GetComponent<BoxCollider>().enabled=false;
					runOnce=true;
				}
			}
        }
	}
}
