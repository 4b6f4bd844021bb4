/*
 * A pickup that, when the player enters its trigger, hides itself, adds one diamond, saves the new
 * total and spawns the game manager's particle effect at its spot.
 */
using UnityEngine;

public class DestroyDiamonds : MonoBehaviour {
	public GameManager gm;
	// Use this for initialization
	void Start () {
		gm = FindObjectOfType<GameManager>();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "Player"){
			gameObject.SetActive(false);
			StaticValue.diamonds++;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);
			Instantiate(gm.diamondParEff,transform.position,Quaternion.identity);
		}
	}
}
