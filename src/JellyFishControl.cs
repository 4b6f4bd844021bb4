/*
 * Moves a pooled jellyfish side to side between x -5 and 5. It returns itself to the pool while
 * certain GameManager modes are on.
 */
using UnityEngine;

public class JellyFishControl : MonoBehaviour {

	public LucyControl lc;
	public GameManager gm;

	private float moveSpeed=.02f;
	private float xMin=-5f;
	private float xMax=5f;

	// Use this for initialization
	void OnEnable(){
		lc = FindObjectOfType<LucyControl> ();
		gm = FindObjectOfType<GameManager> ();

		if(gm.isBoulderActiveBool || gm.isFrogActiveBool || gm.isCatActiveBool) {

			gameObject.GetComponent<PooledObject>().Kill();

		}

	}

	void Update(){

		if (gm.isBonusActiveBool) {
			gameObject.GetComponent<PooledObject>().Kill();
		}

		if (Time.timeScale == 1) {
			// Translate works in local space, so after the 180-degree turn the same -0.02 step per
			// frame moves it the other way. It moves only while timeScale is exactly 1.
			transform.Translate (moveSpeed * -1, 0, 0);
		}

		if (transform.position.x > xMax || transform.position.x < xMin) {

			rotateJelly();

        }
	}

	void rotateJelly(){
		
		transform.Rotate(0f,180f,0f);
		
	}

	void OnTriggerEnter(Collider other) {	

	}

}
