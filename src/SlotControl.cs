/*
 * Runs a three-reel slot mini game. ActivateSlot resets the reels and starts them one column at a
 * time, clears the previous result symbols, then calls SetWin. SetWin draws a random prize, puts
 * one matching symbol under each result column and applies the reward to shared StaticValue state.
 * StopSlot halts the columns in turn after a delay, shows the result columns and displays
 * winString, so SetWin must have run by then. actionOnResult waits five seconds after the draw,
 * decides whether GUIControl shows a result pop-up and leaves through its back button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using Facebook;
using Facebook.MiniJSON;
using System;

public class SlotControl : MonoBehaviour {

	/// <summary>
	/// Parents for the result symbols. Each gets a child named "win" on every draw, and the next
	/// ActivateSlot destroys that child.
	/// </summary>
	public Transform winCol1, winCol2, winCol3;
	/// <summary>
	/// Symbol prefabs copied into the result columns. A winning draw copies one prefab three times,
	/// and a losing draw mixes three different ones.
	/// </summary>
	public GameObject firefly300,firefly500,firefly800,heart1,heart2,heart3,revive,ticket;
	/// <summary>
	/// Spinning symbols of each column. Every entry needs a slotMove component, and list order sets
	/// the stacking order in ResetSlot.
	/// </summary>
	public List<GameObject> col1sList=new List<GameObject>();
	public List<GameObject> col2sList=new List<GameObject>();
	public List<GameObject> col3sList=new List<GameObject>();
	/// <summary>
	/// Read by slotTrigger each frame. While it is true, a trigger stops its column once the last
	/// symbol that entered lies within 0.1 units of it.
	/// </summary>
	public static bool isCheckDist=false;
	public static bool isSlotRunning=false;
	public bool isSnapBool;
	/// <summary>
	/// Set by slotTrigger.OnTriggerEnter to the last symbol that entered each column's trigger.
	/// </summary>
	public GameObject resultObj1,resultObj2,resultObj3;
	public TextMesh winTxt;
	/// <summary>
	/// Chosen by SetWin, but shown by StopSlot only after the last column stops.
	/// </summary>
	public string winString;
	public TextMesh ticketTxt;
	public GUIControl gc;
	public bool isSlotRunningBool;

	// Use this for initialization
	void Start () {
		// Cached for the revive, pop-up and back-button calls, so a GUIControl must be in the
		// scene before this runs.
		gc =  FindObjectOfType<GUIControl>();
		// Shows the stored ticket count before any spin. The ticket prize updates it again.
		ticketTxt.text = StaticValue.tickets.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starts the columns in order, 0.5 seconds apart. Each step enables the column's symbols and
	/// their slotMove, destroys the previous "win" symbol and hides the result column. The draw
	/// happens at the end, while the reels are still spinning, so the outcome exists before
	/// StopSlot reveals it.
	/// </summary>
	public IEnumerator ActivateSlot(){
		// Restacks the symbols first so every spin starts from the same layout.
		ResetSlot();
		yield return new WaitForSeconds(.5f);
		for(int i=0;i<col1sList.Count;i++){
			col1sList[i].SetActive(true);
			col1sList[i].GetComponent<slotMove>().enabled=true;
		}
		// Finds the previous result by the name SetWin gives it. Destroy takes effect at the end
		// of the frame.
		Transform win1=winCol1.FindChild("win");
		if(win1!=null){
			Destroy(win1.gameObject);
		}
		// Hidden so the spinning symbols show instead of the result until StopSlot turns it back
		// on.
		winCol1.gameObject.SetActive(false);
		yield return new WaitForSeconds(.5f);
		for(int i=0;i<col2sList.Count;i++){
			col2sList[i].SetActive(true);
			col2sList[i].GetComponent<slotMove>().enabled=true;
		}
		Transform win2=winCol2.FindChild("win");
		if(win2!=null){
			Destroy(win2.gameObject);
		}
		winCol2.gameObject.SetActive(false);
		yield return new WaitForSeconds(.5f);
		for(int i=0;i<col3sList.Count;i++){
			col3sList[i].SetActive(true);
			col3sList[i].GetComponent<slotMove>().enabled=true;
		}
		Transform win3=winCol3.FindChild("win");
		if(win3!=null){
			Destroy(win3.gameObject);
		}
		winCol3.gameObject.SetActive(false);
		// Runs in the same frame that the last column starts, placing new "win" children under the
		// hidden result columns.
		SetWin();
	}

	/// <summary>
	/// Stops the columns in the same order they start: after 3 seconds, then 0.5 seconds apart.
	/// Each step disables slotMove before hiding the symbols, then shows the result column. If both
	/// coroutines start together, SetWin runs at about 1 second and this reads winString at about 4
	/// seconds.
	/// </summary>
	public IEnumerator StopSlot(){
		// Stop 1
		yield return new WaitForSeconds(3);
		for(int i=0;i<col1sList.Count;i++){
			col1sList[i].GetComponent<slotMove>().enabled=false;
			col1sList[i].SetActive(false);
		}
		winCol1.gameObject.SetActive(true);
		yield return new WaitForSeconds(.5f);
		for(int i=0;i<col2sList.Count;i++){
			col2sList[i].GetComponent<slotMove>().enabled=false;
			col2sList[i].SetActive(false);
		}
		winCol2.gameObject.SetActive(true);
		yield return new WaitForSeconds(.5f);
		for(int i=0;i<col3sList.Count;i++){
			col3sList[i].GetComponent<slotMove>().enabled=false;
			col3sList[i].SetActive(false);
		}
		winCol3.gameObject.SetActive(true);
		// The text changes only here, so the result is not announced before the last reel stops.
		winTxt.text=winString;
	}

	/// <summary>
	/// Draws one prize, builds the three result symbols under winCol1 to winCol3, applies the
	/// reward and starts actionOnResult with the chosen MiniGameResult. miniGameResult stays Lose
	/// unless a prize branch sets it.
	/// </summary>
	public void SetWin(){
		bool isFireflyWin=false,isHeartWin=false,isReviveWin=false,isTicketWin=false,isLose=false;
		MiniGameResult miniGameResult=MiniGameResult.Lose;
		// The integer Range excludes its upper bound, so rndWin is 1 to 13. Out of those 13
		// values, firefly gets 3, heart 4, revive 4, ticket 1 and lose 1 (the value 12).
		int rndWin=UnityEngine.Random.Range(1,14);
		if(rndWin==1||rndWin==8||rndWin==10){
			//Win firefly (300,500,800)
			isFireflyWin=true;
		}else if(rndWin==2||rndWin==4||rndWin==6||rndWin==13){
			//Win Heart (1,2,3)
			isHeartWin=true;
		}else if(rndWin==7||rndWin==9){
			//Win Revive
			isReviveWin=true;
		}else if(rndWin==3||rndWin==5){
			//Win Revive
			isReviveWin=true;
		}else if(rndWin==11){
			//Win Ticket
			isTicketWin=true;
		}else if(rndWin==12||rndWin==14){
			//Lose
			isLose=true;
		}

		// The sub-draw runs from 1 to 6. Odd values give 300 (3 in 6), 2 or 4 give 500 (2 in 6),
		// and 6 gives 800 (1 in 6). The heart and lose draws use the same split.
		if(isFireflyWin){
			//Win firefly (300,500,800)
			int rndFirefly=UnityEngine.Random.Range(1,7);
			if(rndFirefly==1||rndFirefly==3||rndFirefly==5){
				//firefly 300
				GameObject f300c1=Instantiate(firefly300,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f300c2=Instantiate(firefly300,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f300c3=Instantiate(firefly300,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				// Named "win" so that ActivateSlot's FindChild can find and destroy it on the next
				// spin.
				f300c1.name="win";
				f300c2.name="win";
				f300c3.name="win";
				f300c1.transform.parent=winCol1;
				f300c2.transform.parent=winCol2;
				f300c3.transform.parent=winCol3;
				// Reset after parenting, because assigning transform.parent keeps the world
				// position and scale. This makes the symbol sit at the column's origin.
				f300c1.transform.localPosition=new Vector3(0,0,0);
				f300c2.transform.localPosition=new Vector3(0,0,0);
				f300c3.transform.localPosition=new Vector3(0,0,0);
				f300c1.transform.localScale=new Vector3(1,1,1);
				f300c2.transform.localScale=new Vector3(1,1,1);
				f300c3.transform.localScale=new Vector3(1,1,1);
				winString="300 Meters Height";
				StaticValue.maxFireflyDistance=300;
				StaticValue.maxFirefly=300;
				miniGameResult=MiniGameResult.FireFly300;
			}else if(rndFirefly==2||rndFirefly==4){
				//firefly 500
				GameObject f500c1=Instantiate(firefly500,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f500c2=Instantiate(firefly500,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f500c3=Instantiate(firefly500,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				f500c1.name="win";
				f500c2.name="win";
				f500c3.name="win";
				f500c1.transform.parent=winCol1;
				f500c2.transform.parent=winCol2;
				f500c3.transform.parent=winCol3;
				f500c1.transform.localPosition=new Vector3(0,0,0);
				f500c2.transform.localPosition=new Vector3(0,0,0);
				f500c3.transform.localPosition=new Vector3(0,0,0);
				f500c1.transform.localScale=new Vector3(1,1,1);
				f500c2.transform.localScale=new Vector3(1,1,1);
				f500c3.transform.localScale=new Vector3(1,1,1);
				winString="500 Meters Height";
				StaticValue.maxFireflyDistance=500;
				StaticValue.maxFirefly=500;
				miniGameResult=MiniGameResult.FireFly500;
			}else if(rndFirefly==6){
				//firefly 800
				GameObject f800c1=Instantiate(firefly800,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f800c2=Instantiate(firefly800,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f800c3=Instantiate(firefly800,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				f800c1.name="win";
				f800c2.name="win";
				f800c3.name="win";
				f800c1.transform.parent=winCol1;
				f800c2.transform.parent=winCol2;
				f800c3.transform.parent=winCol3;
				f800c1.transform.localPosition=new Vector3(0,0,0);
				f800c2.transform.localPosition=new Vector3(0,0,0);
				f800c3.transform.localPosition=new Vector3(0,0,0);
				f800c1.transform.localScale=new Vector3(1,1,1);
				f800c2.transform.localScale=new Vector3(1,1,1);
				f800c3.transform.localScale=new Vector3(1,1,1);
				winString="800 Meters Height";
				StaticValue.maxFireflyDistance=800;
				StaticValue.maxFirefly=800;
				miniGameResult=MiniGameResult.FireFly800;
			}
			// Set for any firefly amount. The amount itself is stored in maxFireflyDistance and
			// maxFirefly.
			StaticValue.isSlotFireflyWin=true;
		}else if(isHeartWin){
			//Win Heart (1,2,3)
			int rndHeart=UnityEngine.Random.Range(1,7);
			if(rndHeart==1||rndHeart==3||rndHeart==5){
				//Heart 1
				GameObject h1c1=Instantiate(heart1,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h1c2=Instantiate(heart1,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h1c3=Instantiate(heart1,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				h1c1.name="win";
				h1c2.name="win";
				h1c3.name="win";
				h1c1.transform.parent=winCol1;
				h1c2.transform.parent=winCol2;
				h1c3.transform.parent=winCol3;
				h1c1.transform.localPosition=new Vector3(0,0,0);
				h1c2.transform.localPosition=new Vector3(0,0,0);
				h1c3.transform.localPosition=new Vector3(0,0,0);
				h1c1.transform.localScale=new Vector3(1,1,1);
				h1c2.transform.localScale=new Vector3(1,1,1);
				h1c3.transform.localScale=new Vector3(1,1,1);
				winString="won 1 heart";
				StaticValue.lucyLife+=1;
				// Caps life at maxLife+1. For example, with maxLife 3 and lucyLife 2, adding 3
				// gives 5, which becomes 4.
				if(StaticValue.lucyLife>StaticValue.maxLife){
					StaticValue.lucyLife=(StaticValue.maxLife+1);
				}
				miniGameResult=MiniGameResult.Won1Heart;
			}else if(rndHeart==2||rndHeart==4){
				//Heart 2
				GameObject h2c1=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h2c2=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h2c3=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				h2c1.name="win";
				h2c2.name="win";
				h2c3.name="win";
				h2c1.transform.parent=winCol1;
				h2c2.transform.parent=winCol2;
				h2c3.transform.parent=winCol3;
				h2c1.transform.localPosition=new Vector3(0,0,0);
				h2c2.transform.localPosition=new Vector3(0,0,0);
				h2c3.transform.localPosition=new Vector3(0,0,0);
				h2c1.transform.localScale=new Vector3(1,1,1);
				h2c2.transform.localScale=new Vector3(1,1,1);
				h2c3.transform.localScale=new Vector3(1,1,1);
				winString="won 2 hearts";
				StaticValue.lucyLife+=2;
				if(StaticValue.lucyLife>StaticValue.maxLife){
					StaticValue.lucyLife=(StaticValue.maxLife+1);
				}
				miniGameResult=MiniGameResult.Won2Heart;
			}else if(rndHeart==6){
				//Heart 3
				GameObject h3c1=Instantiate(heart3,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h3c2=Instantiate(heart3,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h3c3=Instantiate(heart3,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				h3c1.name="win";
				h3c2.name="win";
				h3c3.name="win";
				h3c1.transform.parent=winCol1;
				h3c2.transform.parent=winCol2;
				h3c3.transform.parent=winCol3;
				h3c1.transform.localPosition=new Vector3(0,0,0);
				h3c2.transform.localPosition=new Vector3(0,0,0);
				h3c3.transform.localPosition=new Vector3(0,0,0);
				h3c1.transform.localScale=new Vector3(1,1,1);
				h3c2.transform.localScale=new Vector3(1,1,1);
				h3c3.transform.localScale=new Vector3(1,1,1);
				winString="won 3 hearts";
				StaticValue.lucyLife+=3;
				if(StaticValue.lucyLife>StaticValue.maxLife){
					StaticValue.lucyLife=(StaticValue.maxLife+1);
				}
				miniGameResult=MiniGameResult.Won3Heart;
			}
			// Looks up GUIControl again instead of using gc, then refreshes the life display after
			// any heart prize.
			GUIControl guic = FindObjectOfType<GUIControl>();
			Debug.Log("win heart cnt : "+StaticValue.lucyLife +"    "+StaticValue.maxLife);
			guic.UpdateHUDLife();
		}else if(isReviveWin){
			//Win Revive
			GameObject rc1=Instantiate(revive, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			GameObject rc2=Instantiate(revive, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			GameObject rc3=Instantiate(revive, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			rc1.name="win";
			rc2.name="win";
			rc3.name="win";
			rc1.transform.parent=winCol1;
			rc2.transform.parent=winCol2;
			rc3.transform.parent=winCol3;
			rc1.transform.localPosition=new Vector3(0,0,0);
			rc2.transform.localPosition=new Vector3(0,0,0);
			rc3.transform.localPosition=new Vector3(0,0,0);
			rc1.transform.localScale=new Vector3(1,1,1);
			rc2.transform.localScale=new Vector3(1,1,1);
			rc3.transform.localScale=new Vector3(1,1,1);
			winString="won revive";
			// A revive only raises this flag on GUIControl; nothing else in this method changes
			// for it.
			gc.isSlotReviveBool=true;
			miniGameResult=MiniGameResult.WonRevive;
		}else if(isTicketWin){
			//Win Ticket
			GameObject t1c1=Instantiate(ticket, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			GameObject t1c2=Instantiate(ticket, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			GameObject t1c3=Instantiate(ticket, new Vector3(0,0,0),Quaternion.identity) as GameObject;
			t1c1.name="win";
			t1c2.name="win";
			t1c3.name="win";
			t1c1.transform.parent=winCol1;
			t1c2.transform.parent=winCol2;
			t1c3.transform.parent=winCol3;
			t1c1.transform.localPosition=new Vector3(0,0,0);
			t1c2.transform.localPosition=new Vector3(0,0,0);
			t1c3.transform.localPosition=new Vector3(0,0,0);
			t1c1.transform.localScale=new Vector3(1,1,1);
			t1c2.transform.localScale=new Vector3(1,1,1);
			t1c3.transform.localScale=new Vector3(1,1,1);
			winString="won 1 ticket";
			StaticValue.tickets++;
			// Saved to PlayerPrefs under the key "tickets", and the label is updated to match.
			PlayerPrefs.SetInt("tickets",StaticValue.tickets);
			ticketTxt.text=StaticValue.tickets.ToString();
			miniGameResult=MiniGameResult.Won1Ticket;
		}

		// This is a separate if rather than part of the chain above. Only isLose is true on a
		// losing draw, so the reels still show three different symbols and nothing is granted.
		if(isLose){
			//Lose

			int rndLose=UnityEngine.Random.Range(1,7);
			// Each lose layout puts three different symbols in the columns so nothing matches. The
			// columns still get children named "win" for ActivateSlot to remove.
			if(rndLose==1||rndLose==3||rndLose==5){
				GameObject f300c1=Instantiate(firefly300,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h2c2=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f500c3=Instantiate(firefly500,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				f300c1.name="win";
				h2c2.name="win";
				f500c3.name="win";
				f300c1.transform.parent=winCol1;
				h2c2.transform.parent=winCol2;
				f500c3.transform.parent=winCol3;
				f300c1.transform.localPosition=new Vector3(0,0,0);
				h2c2.transform.localPosition=new Vector3(0,0,0);
				f500c3.transform.localPosition=new Vector3(0,0,0);
				f300c1.transform.localScale=new Vector3(1,1,1);
				h2c2.transform.localScale=new Vector3(1,1,1);
				f500c3.transform.localScale=new Vector3(1,1,1);
			}else if(rndLose==2||rndLose==4){
				GameObject h2c1=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject r=Instantiate(revive,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject t=Instantiate(ticket,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				h2c1.name="win";
				r.name="win";
				t.name="win";
				h2c1.transform.parent=winCol1;
				r.transform.parent=winCol2;
				t.transform.parent=winCol3;
				h2c1.transform.localPosition=new Vector3(0,0,0);
				r.transform.localPosition=new Vector3(0,0,0);
				t.transform.localPosition=new Vector3(0,0,0);
				h2c1.transform.localScale=new Vector3(1,1,1);
				r.transform.localScale=new Vector3(1,1,1);
				t.transform.localScale=new Vector3(1,1,1);
			}else if(rndLose==6){
				GameObject r=Instantiate(revive,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject f800c2=Instantiate(firefly800,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				GameObject h2c3=Instantiate(heart2,new Vector3(0,0,0),Quaternion.identity)as GameObject;
				r.name="win";
				f800c2.name="win";
				h2c3.name="win";
				r.transform.parent=winCol1;
				f800c2.transform.parent=winCol2;
				h2c3.transform.parent=winCol3;
				r.transform.localPosition=new Vector3(0,0,0);
				f800c2.transform.localPosition=new Vector3(0,0,0);
				h2c3.transform.localPosition=new Vector3(0,0,0);
				r.transform.localScale=new Vector3(1,1,1);
				f800c2.transform.localScale=new Vector3(1,1,1);
				h2c3.transform.localScale=new Vector3(1,1,1);
			}
			winString="Lose...";
		}
		Debug.Log("SetWin StaticValue.lucyLife>> "+StaticValue.lucyLife);
		// Also runs on a lose, so every draw ends through actionOnResult.
		StartCoroutine(actionOnResult(miniGameResult));
	}
	
	/// <summary>
	/// Waits 5 seconds after the draw and marks the slot as no longer running. It shows
	/// MiniGameResultPopUp only for firefly and heart results; revive, ticket and lose skip it. It
	/// always ends by calling MiniGameBackButton.
	/// </summary>
	public IEnumerator actionOnResult(MiniGameResult result){
		yield return new WaitForSeconds(5f);
		isSlotRunningBool=false;
		// Cleared first, so after this method it is true only when the condition below holds.
		gc.showPopUpOnGameOverScreen=false;
		if(result!=MiniGameResult.WonRevive && result !=MiniGameResult.Lose 
		   && result!=MiniGameResult.Won1Ticket
		   && result!=MiniGameResult.Won2Ticket
		   && result!=MiniGameResult.Won3Ticket){
			gc.showPopUpOnGameOverScreen=true;
			gc.MiniGameResultPopUp.SetActive(true);
			Debug.Log("showPopUpOnGameOverScreen>>"+gc.showPopUpOnGameOverScreen);
		}
		Debug.Log("result>> "+result);
		gc.MiniGameBackButton();
	}

	/// <summary>
	/// Stacks each column's symbols from y 6 downward in steps of 1.5, in list order, keeping x and
	/// z. With five symbols they sit at 6, 4.5, 3, 1.5 and 0. The value 6 is also where slotMove
	/// puts a symbol back after it falls below -6.
	/// </summary>
	public void ResetSlot(){
		Debug.Log("Reset slot");
		// Starts at 7.5 because the step is subtracted before use, so the first symbol lands at 6.
		float curYPos=7.5f;
		for(int i=0;i<col1sList.Count;i++){
			curYPos=curYPos-1.5f;
			col1sList[i].transform.localPosition=new Vector3(col1sList[i].transform.localPosition.x, curYPos,col1sList[i].transform.localPosition.z);
		}
		float curYPos2=7.5f;
		for(int i=0;i<col2sList.Count;i++){
			curYPos2=curYPos2-1.5f;
			col2sList[i].transform.localPosition=new Vector3(col2sList[i].transform.localPosition.x, curYPos2,col2sList[i].transform.localPosition.z);
		}
		float curYPos3=7.5f;
		for(int i=0;i<col3sList.Count;i++){
			curYPos3=curYPos3-1.5f;
			col3sList[i].transform.localPosition=new Vector3(col3sList[i].transform.localPosition.x, curYPos3,col3sList[i].transform.localPosition.z);
		}
	}
}
