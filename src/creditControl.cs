/*
 * Scrolls credits upward at speed units per second, wrapping to y -15 once past 15, and pauses
 * while the mouse is held.
 */
using UnityEngine;

public class creditControl : MonoBehaviour {

    float oldSpeed;
    public float speed = 0.5f;

	// Use this for initialization
	void Start () 
    {
        oldSpeed = speed;	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(transform.position.y <= 15f)
        {
            transform.Translate(Vector3.up * speed * Time.deltaTime);

        }

        else
            transform.position = new Vector3(transform.position.x, -15f, transform.position.z);

        if(Input.GetMouseButton(0))
        {
            // Changed after the move, so a press takes effect on the next frame.
            speed = 0f;
        }
        else
        {
            speed = oldSpeed;
        }
	}
}
