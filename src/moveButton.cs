/*
 * Eases this object's local position toward target's each frame with SmoothDamp; enabling the
 * component starts the slide, and target must be set.
 */
using UnityEngine;

public class moveButton : MonoBehaviour 
{
	public Transform target;
	public float targetPos = 0f;
	private float yVelocity ;
	public Vector3 myTarget;
	
	public float smoothTime = 0.3f;
    private Vector3 vel = Vector3.zero;
    
	void Update()
	{
		Vector3 targetPosition = Vector3.SmoothDamp(transform.localPosition, target.localPosition, ref vel, smoothTime);
        transform.localPosition = targetPosition;
        
	}
}
