/*
 * Makes a firefly drift randomly. Near the end of a firefly ride it also flies upward until it
 * leaves every camera's view, and it is then destroyed.
 */
using UnityEngine;
using System.Collections;

public class FireFlyBehaviour : MonoBehaviour {
	private int upSpeed;
	public static bool goUpward = false;
	private float speedTopBottom;
	private float speedLeftRight;
	private float speedController = 1.3f;
	private float range = 0.5f;
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so the climb speed is 4, 6, 8 or 10
		// units per second.
		upSpeed = Random.Range (2, 6) * 2;
		StartCoroutine ("randomizePosition");
	}

	/// <summary>
	/// Every half second picks new drift speeds between -0.65 and 0.65 (0.5 times 1.3). It then
	/// restarts itself by name, so the string-based StopCoroutine can end the loop.
	/// </summary>
	IEnumerator randomizePosition (){
		yield return new WaitForSeconds (0.5f);
		speedTopBottom = Random.Range (-range, range) * speedController;
		speedLeftRight = Random.Range (-range, range) * speedController;
		StartCoroutine ("randomizePosition");
	}

	void FixedUpdate () {
		// Climbing starts once fewer than 80 distance units remain before
		// distanceToTravelByFireFly; the last drift speeds still apply on top of it.
		if(LucyControl.distanceToTravelByFireFly != 0 && LucyControl.distanceToTravelByFireFly - DistanceManager.distanceTraveled() < 80)
		{
			StopCoroutine("randomizePosition");
			transform.localPosition  += new Vector3(0,Time.deltaTime * upSpeed,0);
		}

		transform.localPosition  += new Vector3(Time.deltaTime * speedLeftRight,Time.deltaTime * speedTopBottom,0);
	}

	void OnBecameInvisible() {
		Destroy (gameObject);
	}
}
