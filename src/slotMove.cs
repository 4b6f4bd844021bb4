using UnityEngine;

/// <summary>
/// Scrolls one reel symbol downward while this component is enabled. SlotControl and slotTrigger
/// stop it by disabling the component.
/// </summary>
public class slotMove : MonoBehaviour {

	public bool isSlotStart;
	private float speed=15f;

	// Use this for initialization
	void Start () {
		isSlotStart=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isSlotStart){
			// Once below local y -6, the symbol jumps back to 6. That is a 12-unit loop, so the
			// 1.5 spacing from ResetSlot stays regular when it repeats.
			if(transform.localPosition.y>=-6f){
				// Moves by speed times frame time, so the scroll rate is 15 units per second
				// whatever the frame rate.
				transform.Translate(Vector3.down * speed * Time.deltaTime);
			}else{
				transform.localPosition =new Vector3(transform.localPosition.x,6f,transform.localPosition.z);
			}
		}
	}
}
