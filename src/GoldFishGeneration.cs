/*
 * Places ten pooled goldfish in a rising zigzag, 1.5 apart in y, with x sweeping between -4 and 4.
 * gm must be set before GoldFishInit runs, because every placement reports the next free spot to
 * it; Start finds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldFishGeneration : MonoBehaviour {

	public GameObject goldFish;

	public List<GameObject> goldFishList_New;

	private int indexOfLastGoldfishActive;
	private float lastFishPos;

	private GameObject player;

	private bool isMovingRight;

	//New variable----

	public GameManager gm;

	private float xpos = 4f;

	private float xMinLimit = -4f;
	private float xMaxLimit = 4f;

	public float topY;

	private int index;

	public bool once=true;

    private bool isMovingLeft = true;

	private float goldFishSize=1.75f;
    

    // Use this for initialization
    void Start () {

		gm = FindObjectOfType<GameManager> ();

	}

	public void GoldFishInit(){

		player = GameObject.Find("Lucy");
		
		indexOfLastGoldfishActive = 0;

		goldFishList_New = new List<GameObject> ();
		
		goldFishList_New.Clear ();
		
		index = 0;

		for (int i = 0; i < 10; i++) {
			
			goldFishList_New.Add( PooledObject.Create ("GoldFish"));
			
		}

		for (int i = 0; i < goldFishList_New.Count; i++) {

			goldFishGen();

		}

	}

	private void goldFishGen(){

		// The two ifs are not exclusive: a turn in the first sets isMovingRight, so the second
		// block acts in the same call. Starting from xpos 4, the left sweep gives 2.25, 0.5,
		// -1.25, -3 and then -4.75. On the next call -4.75 is past the limit, so x resets to 4
		// (rnd 6-9) or -4 (rnd 1-5). The right block then immediately re-randomises from 4 or
		// steps from -4 to -2.25.
		if (isMovingLeft) {
            if (xpos > xMinLimit)
            {
                xpos -= goldFishSize;
            }
            else
            {

                int rnd = Random.Range(1, 10);
                if (rnd > 5)
                {
                    xpos = xMaxLimit;
                }
                else
                {
                    xpos = xMinLimit;
                }
				isMovingLeft = false;
				isMovingRight = true;
            }
		}


		if(isMovingRight){
			if(xpos < xMaxLimit){
				xpos += goldFishSize;
			}else{

				int rnd = Random.Range(1, 10);

				if(rnd > 3){
					xpos = xMinLimit;
				}else{
					xpos = xMaxLimit;
				}

				isMovingRight=false;
				isMovingLeft=true;
			}
		}

		goldFishList_New[index].transform.position = new Vector3(xpos,topY,0f);

		index++;

		// topY is raised after placing, so lastGoldfishPos and goldFishCol sit one step (1.5)
		// above the newest fish.
		topY = topY + 1.5f;
		
		gm.lastGoldfishPos = new Vector3(xpos,topY,0f);

		GameObject go = GameObject.Find ("goldFishCol");
		go.transform.position = new Vector3 (0f, topY, 0f);
	}

}
