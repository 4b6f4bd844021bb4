/*
 * When the player enters this goldfish's trigger, the player is bounced upward, a shark may be
 * spawned, and the fish goes back to its pool.
 */
using UnityEngine;

public class GoldFishControl : MonoBehaviour {

	private GameManager gm;

	private float jump = 1600f;

	// Use this for initialization
	void Start () {
		gm = FindObjectOfType<GameManager> ();
	}

	void OnTriggerEnter(Collider other) {
	
		if(other.collider.tag=="Player"){

            // Velocity is reset before the force is added, so the bounce height does not depend on
            // how fast the player was falling.
            other.collider.rigidbody.velocity = new Vector3(0f, .5f, 0f);
            other.collider.rigidbody.AddForce(new Vector3(0, jump, 0));

			if (!gm.isSharkInGame) {
                Debug.Log("is shark in game...");
				if(gm.isGoldFishActive){
					gm.isSharkInGame = true;
				}
				gm.GenerateShark ();
			}

			gameObject.GetComponent<PooledObject>().Kill();

			Instantiate (gm.goldfishParEff,transform.position,Quaternion.identity);
        }
	}
}
