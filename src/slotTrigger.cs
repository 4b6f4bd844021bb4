using UnityEngine;

public class slotTrigger : MonoBehaviour {

	/// <summary>
	/// One per trigger: the last symbol to enter this column's trigger.
	/// </summary>
	private GameObject curObj;
	public bool isColum1, isColum2, isColum3;
	public SlotControl sc;

	// Use this for initialization
	void Start () {
		sc=FindObjectOfType<SlotControl>();
	}
	
	// Update is called once per frame
	void Update () {
		// While distance checking is on, a column stops once the last symbol to enter is within
		// 0.1 of this trigger. The flag is then cleared so each column stops only once.
		if(SlotControl.isCheckDist && curObj != null){
			if(isColum1){
				float disCol = Vector3.Distance(transform.position,curObj.transform.position);
				if(disCol<0.1f){
					for(int i=0;i<sc.col1sList.Count;i++){
						sc.col1sList[i].GetComponent<slotMove>().enabled=false;
					}
					isColum1=false;
				}
			}
			if(isColum2){
				float disCol = Vector3.Distance(transform.position,curObj.transform.position);
				if(disCol<0.1f){
					for(int i=0;i<sc.col2sList.Count;i++){
						sc.col2sList[i].GetComponent<slotMove>().enabled=false;
					}
					isColum2=false;
				}
			}
			if(isColum3){
				float disCol = Vector3.Distance(transform.position,curObj.transform.position);
				if(disCol<0.1f){
					for(int i=0;i<sc.col3sList.Count;i++){
						sc.col3sList[i].GetComponent<slotMove>().enabled=false;
					}
					isColum3=false;
				}
			}
		}
	}

	/// <summary>
	/// Records the symbol passing this trigger as the column's result object.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Debug.Log("col : "+other.collider.gameObject.name);
		curObj = other.collider.gameObject;
		if(isColum1){
			sc.resultObj1=curObj;
		}
		if(isColum2){
			sc.resultObj2=curObj;
		}
		if(isColum3){
			sc.resultObj3=curObj;
		}
	}
}
