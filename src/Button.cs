/*
 * Sends the method named in methode upward when a left click's 3D raycast hits a collider whose
 * name matches this object's name, which Start copies in.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public Sprite normalButton;
	public Sprite pressButton;
	public string buttonName;
	public string methode;
	private RaycastHit hit;
	
	void Start () {
		buttonName = transform.gameObject.name;
		transform.GetComponent<SpriteRenderer>().sprite = normalButton;
	}
	
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit) && hit.collider.name == buttonName){
			SendMessageUpwards(methode);
		}
	}
}
