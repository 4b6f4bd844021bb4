/*
 * Finds the slot controller. For each enabled column flag, it finds the object named collider1,
 * collider2 or collider3 and that object's slotTrigger. It then logs this object's name and local
 * position every frame.
 */
using UnityEngine;

public class reposition : MonoBehaviour {
	
	public SlotControl sc;
	public bool colum1Bool,colum2Bool,colum3Bool;
	public GameObject col1,col2,col3;
	public slotTrigger st1,st2,st3;
	
	// Use this for initialization
	void Start () {
		sc=FindObjectOfType<SlotControl>();
		if(colum1Bool){
			col1=GameObject.Find("collider1");
			st1=col1.GetComponent<slotTrigger>();
		}
		if(colum2Bool){
			col2=GameObject.Find("collider2");
			st2=col2.GetComponent<slotTrigger>();
		}
		if(colum3Bool){
			col3=GameObject.Find("collider3");
			st3=col3.GetComponent<slotTrigger>();
		}

	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("--> "+this.gameObject.name+"   "+transform.localPosition);
	}
}
