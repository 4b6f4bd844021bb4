/*
 * Places the opening platforms and, on random rolls, gems or a collectable above them. Start
 * stacks four platforms 6.5 units apart through CreateRandomPlatform and RandomGems. Both calls
 * get the same position; because Vector3 is a struct, the random x chosen for the platform does
 * not reach RandomGems. Platforms and gems come from PooledObject by name, while collectables are
 * instantiated and can show a one-time tutorial.
 */
using UnityEngine;

public class GameControlSingle : MonoBehaviour 
{
	public GameObject normalPlatform;
	
	public GameObject bouncePlatform;
	
	public GameObject crystalPlatform;
	
	public System.Collections.Generic.List<GameObject> platformList;
		
	public System.Collections.Generic.List<GameObject> GemsList; 

	public System.Collections.Generic.List<GameObject> CollectableItemList;

	private float lastPlatformPos;
	
    private int indexOfLastPlatformActive;
    
    public float GAP_BTW_PLATFORMS = 6.5f;

    GameObject lucyObj;
    
    public GameManager gm;

    bool runOnce = false;

    void Start()
    {
        lucyObj = GameObject.Find("Lucy"); 

        gm = FindObjectOfType<GameManager>();

		platformList = new System.Collections.Generic.List<GameObject>();
	
		// Starting one gap below zero makes the first step land at y 0, so the platforms sit at 0,
		// 6.5, 13 and 19.5.
		lastPlatformPos = -GAP_BTW_PLATFORMS;
		
		for(int i=0;i<4;i++)
		{
			lastPlatformPos = lastPlatformPos + GAP_BTW_PLATFORMS;
			Vector3 pos = new Vector3(0,lastPlatformPos,0);
			CreateRandomPlatform(pos);
			RandomGems(pos);
		}

    }
	
	public void CreateRandomPlatform(Vector3 pos)
	{
		// The int overload of Random.Range excludes its maximum, so rando is 1 to 5: normal on 1
		// or 4, bounce on 2 or 5, crystal on 3, giving odds of 2/5, 2/5 and 1/5.
		int rando = Random.Range(1,6);
		 
		float ran = Random.Range(-4f ,4f);
		
		pos = new Vector3(ran , pos.y , pos.z);
		
		if(rando == 1 || rando == 4)
		{
			PooledObject.Create("NormalPlatform", pos);
		}
		else if(rando == 2 || rando == 5)
		{
			PooledObject.Create("BouncePlatform", pos);
		}
		else if(rando == 3 || rando == 6)
		{
			PooledObject.Create("CrystalPlatform", pos);
		}
		
	}
	
	public void RandomGems(Vector3 pos)
	{
		
		// randoNum is 1 to 19; six values give gems (6 in 19) and 8 alone gives a collectable (1
		// in 19), each 4 units above the given position.
		int randoNum = Random.Range(1 , 20);
		
		if(randoNum == 3 || randoNum == 7 || randoNum == 5 || randoNum == 9 || randoNum == 13 || randoNum == 15)
		{
			pos = new Vector3(pos.x , pos.y + 4f , pos.z);
			GenerateGems(pos);
		}
		if(randoNum == 8)
		{
			pos = new Vector3(pos.x , pos.y + 4f , pos.z);
			GenerateCollectableItems(pos);
		}
		
	}
	
	public void GenerateGems(Vector3 pos)
	{
		// The index is 1 to 12, so GemsList needs at least 13 entries and entry 0 is never picked;
		// the entry's name is the pool key.
		int gemsNum = Random.Range(1,13);
		
		float xpos = Random.Range(-3f , 3f);
		
		PooledObject.Create(GemsList[gemsNum].name, pos);
	}
	
	public void GenerateCollectableItems(Vector3 pos)
	{
			if(lucyObj.transform.position.y < StaticValue.BG_HEIGHT)
			{
				return;
			}
			int collectableNum=Random.Range(0,CollectableItemList.Count);
			
			float xpos=Random.Range(-3f , 3f);
			
			GameObject p= Instantiate(CollectableItemList[collectableNum], pos, Quaternion.Euler(0,0,0)) as GameObject; 
			
			if(p.tag == "SuperLucy" || p.tag == "RedBull" )
			{
				if(PlayerPrefs.GetInt("superlucyTutIndex") == 0)
				{
					PlayerPrefs.SetInt("superlucyTutIndex",1);
					Time.timeScale = 0;
					gm.GameTopHUD.SetActive(false);
					gm.GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject =Instantiate(gm.superlucyRedbullTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
			}
			
			if(p.tag == "TreasureBox" )
			{
				if(PlayerPrefs.GetInt("treasureBoxTutIndex") == 0)
				{
					PlayerPrefs.SetInt("treasureBoxTutIndex",1);
					Time.timeScale = 0;
					gm.GameTopHUD.SetActive(false);
					gm.GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject = Instantiate(gm.treasureBoxTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
			}
	}
    
}
