/*
 * Each frame, shows or hides an upgrade button by its world x position, switching the rope box
 * sprite, the icon and the BoxCollider together so a hidden button also stops taking clicks.
 */
using UnityEngine;

public class updradeButtonControl : MonoBehaviour {
	
	public float offsetX;
	public float leftLimit;
	public float rightLimit;
	
	public SpriteRenderer ropeBox;
	public SpriteRenderer icon;
	public bool isLeftIcon;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// offsetX is overwritten with the world x every frame, so any value set in the Inspector
		// is lost.
		offsetX = this.transform.position.x;
		if(isLeftIcon == false)
		{
			// Right-side buttons hide once they pass leftLimit; with leftLimit -3, x -3.5 hides
			// and x -3 stays shown.
			if(offsetX < leftLimit)
			{
				ropeBox.enabled = false;
				icon.enabled = false;
				this.transform.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				ropeBox.enabled = true;
				icon.enabled = true;
				this.transform.GetComponent<BoxCollider>().enabled = true;
			}
                }
                else
                {
                        // Left buttons test against rightLimit, mirrored; exactly at the limit
                        // both kinds stay shown.
                        if(offsetX > rightLimit)
                        {
                                ropeBox.enabled = false;
                                icon.enabled = false;
                                this.transform.GetComponent<BoxCollider>().enabled = false;
                        }
                        else
                        {
                                ropeBox.enabled = true;
                                icon.enabled = true;
                                this.transform.GetComponent<BoxCollider>().enabled = true;
                        }
                }
	}
	
}
