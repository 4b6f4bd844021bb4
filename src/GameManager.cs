/*
 * Directs the level's timed events and the game-over sequence. Start loads the saved diamond
 * total, sets the counters' baselines and applies any pending firefly reward. Update then checks
 * each frame whether distance or diamonds gained call for a boulder wave, shark mode, a cat or
 * frog, or the bonus level; an event starts only while the other events' active flags are clear,
 * and once flags stop it repeating. At the end of a run, GameOverAnim animates the results panel
 * and calls DestroyGameOverObjects to set the game-over state and clear spawned objects.
 * DisableRevieveFly and fixBoulderIssue rearm events after a delay.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Distances are compared with DistanceManager.distanceTraveled(); lastBoulderPosition defaults
	/// to 0, so the first boulder wave can start once 1200 is reached.
	/// </summary>
	public static readonly int BOULDER_START_DISTANCE = 1200;
	
	public static readonly int SHARK_DISTANCE = 2000;

	/// <summary>
	/// The bonus test needs strictly more than this many diamonds gained, so 201, while the
	/// cat/frog test uses &gt;= against its 50.
	/// </summary>
	public static readonly int BONUS_LEVEL_DIAMONDS = 200;
	
	public static readonly long CAT_FROG_DISTANCE = 1300;
	
	public static readonly int CAT_FROG_DIAMONDS = 50;
	
	private static readonly int GAP_BETW_BOULDER_SET = 800;

	public GameObject smokeTrail;
	public GameObject boulderManager;
	public GameObject sharkObject;
	public GameObject jellyEnemy;
	public GameObject frogEnemy;
	public GameObject catEnemy;
	public GameObject bonusLevel;
	public GameObject boulderBlashEffect;
	public GameObject diamondParEff;
	public GameObject goldfishParEff;
	public GameObject fireFliesPref;
	
	public int catFrogCnt = 0;
	public int bonusCnt = 0;
	public bool isSharkActive = false;
	public bool isSharkInGame = false;
	public long diamondsCatFrogCreated;
	public long sharkCreatedAtDistance;
	public long lastBoulderPosition;
	public long diamondsBonusCreated;
	public Vector3 lastPlatformPos = new Vector3(0,0,0);
	public Vector3 lastGoldfishPos = new Vector3(0,0,0);
	public GameObject countDownObj;
	public bool isGoldFishActive = false;
	public bool isFrogActiveBool = false;
	public bool isCatActiveBool = false;
	public bool isBoulderActiveBool = false;
	public bool isBonusActiveBool = false;
	public bool isExtraFlyBool = false;
	public bool isFirefliesActiveBool = false;
	public bool isRevieveActive;
	
	public GameObject GameTopHUD;
	public GameObject GameBottonHUD;
	public TextMesh gameOverDiamondTxt;
	public TextMesh gameOverScoreTxt;
	public TextMesh gameOverHighscoreTxt;
	public GameObject goldDiamondGrp;
	public bool dontJumpBool;
	public GameObject lucyObj;
	public GameObject heartFliesTut;
	public GameObject superlucyRedbullTut;
	public GameObject treasureBoxTut;
	public GameObject jellyTut;
	public GameObject catTut;
	public GameObject frogTut;
	public GameObject boulderTut;
	public GameObject sharkTut;
	public GameObject lucyUnconciousObj;
	public GameObject lucyPlayerObj;
	public GameObject fallingLucyObj;
	public GameObject bottomColObj;

	/// <summary>
	/// Each once flag is cleared when its event fires; in this class only isSharkManagerOnce is set
	/// back to true, by DisableRevieveFly, and canGenerateBoulderAfterSharkMode by fixBoulderIssue.
	/// </summary>
	public bool isBoulderManagerOnce = true;
	public bool isSharkManagerOnce = true;
	public bool isBonusOnce = true;
	public bool canGenerateBoulderAfterSharkMode = true;
	public bool isCat_FrogOnce = true;
	public bool isFrogBool = true;
	
	void Start () 
	{
		lucyObj = GameObject.Find("Lucy");
		
		smokeTrail = GameObject.Find("smokeTrail");
		smokeTrail.SetActive(false);
		
		// The prefab reference is replaced by its scene instance, kept inactive until Update
		// starts the boulder wave.
		boulderManager = Instantiate(boulderManager, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		boulderManager.SetActive(false);
		
		StaticValue.diamonds = PlayerPrefs.GetInt("diamonds");
		
		Debug.Log(" == " + StaticValue.diamonds + "  ==  " + StaticValue.collectedDiamonds);
		
		// Both baselines start at the saved total, so the cat/frog and bonus tests count only
		// diamonds gained during this run.
		diamondsBonusCreated = StaticValue.diamonds;
		
		diamondsCatFrogCreated = StaticValue.diamonds;
		PlayerPrefs.SetInt("forestIndex", PlayerPrefs.GetInt("forestIndex") + 1);
		
		// The slot firefly reward is consumed once: the flag is cleared after the fireflies spawn
		// at y 15 and dontJumpBool is set.
		if(StaticValue.isSlotFireflyWin)
		{
			Debug.Log("-> " + isFirefliesActiveBool + " <->  <-> " + dontJumpBool + " <-> " + StaticValue.isSlotFireflyWin);
			LucyControl.distanceToTravelByFireFly = 0;
			Instantiate(fireFliesPref, new Vector3(0 , 15 , 0), Quaternion.identity);
			dontJumpBool = true;
			StaticValue.isSlotFireflyWin = false;
		}

		Debug.Log("lucy life : " + StaticValue.lucyLife);

		// The high-score effect is turned on only when an earlier high score exists.
		if(StaticValue.getHighScore() == 0)
		{
			StaticValue.showHighscoreEffBool = false;
		}
		else
		{
			StaticValue.showHighscoreEffBool = true;
		}
	}

	
	void Update () 
	{
	
		// Checks run in the order boulder, shark, cat/frog, bonus; a flag set by an earlier check
		// blocks the later ones in the same frame, so when boulder and shark are both due, the
		// boulder wave wins.
		if(	
				(DistanceManager.distanceTraveled() - lastBoulderPosition) >= BOULDER_START_DISTANCE 
				&& !isFrogActiveBool && !isCatActiveBool && !isSharkActive 
				&& !isBonusActiveBool
				&& canGenerateBoulderAfterSharkMode == true 
				&& isBoulderManagerOnce == true
		)
		{
				isBoulderManagerOnce = false;
				isBoulderActiveBool = true;
				boulderManager.SetActive(true);
				
				// Tutorials share one pattern: a saved index of 0 means not yet shown; it is set
				// to 1 so it shows only once, time is frozen, both HUD bars are hidden, and the
				// tutorial is placed at the camera's y with z -3 and handed to
				// GUIControl.instance.
				if(PlayerPrefs.GetInt("boulderTutIndex") == 0)
				{
					PlayerPrefs.SetInt("boulderTutIndex",1);
					Time.timeScale = 0;
					GameTopHUD.SetActive(false);
					GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject = Instantiate(boulderTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
		}


		// Only marks shark mode; the shark object is made by GenerateShark. Example: if
		// DisableRevieveFly records 5000, the next shark is due at 7000.
		if((DistanceManager.distanceTraveled() - sharkCreatedAtDistance) >= SHARK_DISTANCE && !isFrogActiveBool 
			 && !isCatActiveBool && !isBonusActiveBool && !isBoulderActiveBool && isSharkManagerOnce == true)			
		{
			isSharkManagerOnce = false;
			isSharkInGame = false;
			isSharkActive = true;

			if(PlayerPrefs.GetInt("sharkTutIndex") == 0)
			{
				PlayerPrefs.SetInt("sharkTutIndex",1);
				Time.timeScale = 0;
				GameTopHUD.SetActive(false);
				GameBottonHUD.SetActive(false);
				GUIControl.instance.tutorialObject = Instantiate(sharkTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
			}
		}

		// The long difference is cast to int for the public counter; the test below uses the long
		// value.
		catFrogCnt = (int) (StaticValue.diamonds - diamondsCatFrogCreated);
		if(DistanceManager.distanceTraveled() > CAT_FROG_DISTANCE 
			 && ((StaticValue.diamonds-diamondsCatFrogCreated)>=CAT_FROG_DIAMONDS) 
			 && !isBonusActiveBool 
			 && !isSharkActive 
			 && !isBoulderActiveBool 
			 && isCat_FrogOnce == true 
			 && StaticValue.isGameOver == false)
		{
			GameObject catFrogObj;

			
			// Cat and frog alternate through isFrogBool, which starts true, so the frog comes
			// first.
			if(isFrogBool == true)
			{
			    Debug.Log("create frog here...");
				isFrogActiveBool = true;
				isCat_FrogOnce = false;
				isFrogBool = false;
				catFrogObj = Instantiate(frogEnemy, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				// Parenting to the main camera keeps the enemy fixed on screen; the frog sits 9.5
				// units below the camera centre, the cat 8.3 above, both 10 in front.
				catFrogObj.transform.parent = Camera.main.transform;
				catFrogObj.transform.localPosition = new Vector3(0 , -9.5f , 10);
					
				// Rebaselining restarts the 50-diamond count from the current total.
				diamondsCatFrogCreated = StaticValue.diamonds;

				if(PlayerPrefs.GetInt("frogTutIndex") == 0)
				{
					PlayerPrefs.SetInt("frogTutIndex",1);
					Time.timeScale = 0;
					GameTopHUD.SetActive(false);
					GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject = Instantiate(frogTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
			}
			else
			{
			    Debug.Log("create cat here...");
				isCatActiveBool = true;
				isCat_FrogOnce = false;
				isFrogBool = true;
				catFrogObj = Instantiate(catEnemy, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				catFrogObj.transform.parent = Camera.main.transform;
				catFrogObj.transform.localPosition = new Vector3(0 , 8.3f , 10);
					
				diamondsCatFrogCreated = StaticValue.diamonds;
				
				if(PlayerPrefs.GetInt("catTutIndex") == 0)
				{
					PlayerPrefs.SetInt("catTutIndex",1);
					Time.timeScale = 0;
					GameTopHUD.SetActive(false);
					GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject = Instantiate(catTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
			}
		}

		// Example: a saved total of 1000 at Start means the bonus level spawns at 1201, if no
		// boulder, shark, cat or frog is active.
		bonusCnt = (int) (StaticValue.diamonds - diamondsBonusCreated);
		
		if( (StaticValue.diamonds - diamondsBonusCreated > BONUS_LEVEL_DIAMONDS ) 
		   	 && !isBoulderActiveBool && !isSharkActive && !isCatActiveBool && !isFrogActiveBool && isBonusOnce == true)
		{
			Debug.Log("BONUS LEVEL -----------==============-------------");
			isBonusActiveBool = true;
			isBonusOnce = false;
			GameObject bonusObj =  Instantiate(bonusLevel, new Vector3( 0 , 0 , 0), Quaternion.identity) as GameObject;
			bonusObj.transform.parent = Camera.main.transform;
			bonusObj.transform.localPosition = new Vector3( 0 , 8 , 10);
		}
	}
	
	/// <summary>
	/// Creates the shark as a child of the main camera, centred and 10 units in front, and marks
	/// shark mode active.
	/// </summary>
	public void GenerateShark()
	{
		GameObject sharkObj =  Instantiate(sharkObject, new Vector3( 0 , 0 , 0), Quaternion.Euler(0,0,0)) as GameObject;
		sharkObj.transform.parent = Camera.main.transform;
		
		sharkObj.transform.localPosition = new Vector3( 0 , 0 , 10);
		isSharkActive = true;
	}
	
	public void GenerateJellyFish(Vector3 pos)
	{
			// No jellyfish spawn while Lucy is below StaticValue.BG_HEIGHT; GameControlSingle
			// guards collectables the same way.
			if(lucyObj.transform.position.y < StaticValue.BG_HEIGHT)
			{
				return;
			}

			// enemyNo is 1 to 15; three values spawn a jellyfish, a 1 in 5 chance, at a random x
			// in [-5, 5] and 3.25 above the given y.
			int enemyNo=Random.Range(1,16);
			pos = new Vector3(Random.Range(-5f,5f) , (pos.y + 3.25f), pos.z);
		
			if(enemyNo == 1 || enemyNo == 4 || enemyNo == 11)
			{
				PooledObject.Create("JellyEnemy", pos);
				
				if(PlayerPrefs.GetInt("jellyTutIndex") == 0)
				{
					PlayerPrefs.SetInt("jellyTutIndex",1);
					Time.timeScale = 0;
					GameTopHUD.SetActive(false);
					GameBottonHUD.SetActive(false);
					GUIControl.instance.tutorialObject = Instantiate(jellyTut,new Vector3(0 , Camera.main.transform.position.y, -3),Quaternion.identity) as GameObject;
				}
			}
	}
	
	public void GameOver()
	{
		StaticValue.isGameStart = false;
		StaticValue.isGameOver = true;
	}
	
	
	/// <summary>
	/// GameOver runs first so the state flags are set before cleanup. Names match exactly,
	/// including the (Clone) suffix Unity gives instantiated copies; player pieces are only
	/// deactivated or hidden, while effects and enemies are destroyed.
	/// </summary>
	public void DestroyGameOverObjects()
	{
		GameOver();

		GameObject appleGrp = GameObject.Find("GreenAppleEffect(Clone)");

		if(appleGrp != null)
		{
				Destroy(appleGrp);
		}

		GameObject appleParEffObj = GameObject.Find("GreenAppleParEff(Clone)");

		if(appleParEffObj != null)
		{
				Destroy(appleParEffObj);
		}
		
		GameObject goldFishGrp = GameObject.Find("goldFishCol");

		if(goldFishGrp != null)
		{
				goldFishGrp.SetActive(false);
		}
		
		GameObject lucyPlayerObj = GameObject.Find("LucyPlayer");
		if(lucyPlayerObj != null)
		{
			lucyPlayerObj.SetActive(false);
		}
		
		GameObject lucyRedBullFlyObj = GameObject.Find("LucyRedBullFly");
		if(lucyRedBullFlyObj != null)
		{
			lucyRedBullFlyObj.SetActive(false);
		}
		
		GameObject superLucyGrpObj = GameObject.Find("SuperLucy(Clone)");
		if(superLucyGrpObj != null)
		{
      superLucyGrpObj.GetComponent<SpriteRenderer>().enabled = false;
		}
		
		GameObject lucyShieldObj = GameObject.Find("shieldpowerup");
		if(lucyShieldObj != null)
		{
			Destroy(lucyShieldObj);
		}
		
		GameObject sharkGrp = GameObject.Find("SharkObjects(Clone)");
		if(sharkGrp != null)
		{
			isSharkActive = false;
			Destroy(sharkGrp);
		}
		
		GameObject frogEnemyGrp = GameObject.Find("FrogGrp(Clone)");
		if(frogEnemyGrp != null)
		{
				Destroy(frogEnemyGrp);
		}

		GameObject laserCatGrp = GameObject.Find("LaserCatGrp(Clone)");
		if(laserCatGrp != null)
		{
			Destroy(laserCatGrp);
		}

		// Platforms and jellyfish go back through PooledObject.Kill instead of Destroy, so each
		// object with these tags must carry a PooledObject; gems fall back to Destroy when none is
		// attached.
		GameObject[] tempObj;
		tempObj = GameObject.FindGameObjectsWithTag("BouncePlatform");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
				Debug.Log(i + " : " + tempObj.Length);
			    tempObj[i].gameObject.GetComponent<PooledObject>().Kill();
			}
		}
		
		 tempObj = GameObject.FindGameObjectsWithTag("NormalPlatform");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
			   tempObj[i].gameObject.GetComponent<PooledObject>().Kill();
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("CrystalPlatform");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
			    tempObj[i].gameObject.GetComponent<PooledObject>().Kill();
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("gemsGrp");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
                PooledObject pO = tempObj[i].gameObject.GetComponent<PooledObject>();

				if(pO!=null)
                {
				  pO.Kill();
                }
				else
	            {
					Destroy(tempObj[i]);
                }
                
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("SuperLucy");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
				Destroy(tempObj[i]);
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("RedBull");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
				Destroy(tempObj[i]);
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("Shield");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
				Destroy(tempObj[i]);
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("TreasureBox");
		
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
				Destroy(tempObj[i]);
			}
		}
		
		tempObj = GameObject.FindGameObjectsWithTag("JellyFish");
		if(tempObj.Length > 0)
		{
			for(int i=0 ; i<tempObj.Length ; i++)
			{
			    tempObj[i].gameObject.GetComponent<PooledObject>().Kill();
			}
		}
		
		// This local shadows the boulderManager field and is looked up by name.
		GameObject boulderManager = GameObject.Find("BoulderManager(Clone)");
		if(boulderManager!=null)
		{
			Destroy(boulderManager);
		}
		
		GameObject frogTut = GameObject.Find("FrogTut(Clone)");
		if(frogTut != null)
		{
			// An open frog tutorial froze time when it spawned, so timeScale is restored before it
			// is removed.
			Time.timeScale = 1;
			Destroy(frogTut);
		}
		
		GameObject boulderLine = GameObject.Find("BoulderLine(Clone)");
		if(boulderLine != null)
		{
			Destroy(boulderLine);
		}
		
		GameObject boulderA = GameObject.Find("BoulderA");
		if(boulderA != null)
		{
			Destroy(boulderA);
		}
		
		GameObject boulderB = GameObject.Find("BoulderB");
		if(boulderB != null)
		{
			Destroy(boulderB);
		}
	}
	
	/// <summary>
	/// Slides the results panel in piece by piece by enabling each piece's moveButton 0.2 s apart,
	/// then shows the texts and buttons, and clears the level about 3 s after starting.
	/// WaitForSeconds uses scaled time, so it stalls while timeScale is 0. Each named object must
	/// be present and active at its step, since GameObject.Find returns null otherwise.
	/// </summary>
	public IEnumerator GameOverAnim()
	{

		GameTopHUD.SetActive(false);
		GameBottonHUD.SetActive(false);
		gameOverScoreTxt.gameObject.SetActive(false);
		gameOverHighscoreTxt.gameObject.SetActive(false);
		gameOverDiamondTxt.gameObject.SetActive(false);
		// Only the score and diamond texts are filled here; the high-score text is left unchanged.
		gameOverScoreTxt.text = StaticValue.score.ToString();
		gameOverDiamondTxt.text = StaticValue.diamonds.ToString();
		yield return new WaitForSeconds(0.1f);
		
		GameObject chairObj = GameObject.Find("Chair");
    chairObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject gramoObj = GameObject.Find("Table_Gramo");
    gramoObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject cupboardObj = GameObject.Find("Cupboard");
    cupboardObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject catPosterObj = GameObject.Find("Cat_Poster");
    catPosterObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject sharkPosterObj = GameObject.Find("Shark_poster");
    sharkPosterObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject gameOverTitleObj = GameObject.Find("GameOver_Title");
    gameOverTitleObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject scoreBoxObj = GameObject.Find("ScoreBox");
    scoreBoxObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject diamondBoxObj = GameObject.Find("DiamondBox");
    diamondBoxObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject hiscoreBoxObj = GameObject.Find("Hi-ScoreBox");
    hiscoreBoxObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject homeButtonObj = GameObject.Find("HomeButton");
    homeButtonObj.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject buttonBGObj = GameObject.Find("ButtonBG");
    buttonBGObj.GetComponent<moveButton>().enabled = true;
		
		
		yield return new WaitForSeconds(0.1f);
		gameOverScoreTxt.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		gameOverHighscoreTxt.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		gameOverDiamondTxt.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		
		GameObject restartButton = GameObject.Find("RestartButton");
    restartButton.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject miniGameButton = GameObject.Find("MiniGameButton");
    miniGameButton.GetComponent<moveButton>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		
		GameObject reviveButtonObj = GameObject.Find("ReviveButton");
    reviveButtonObj.GetComponent<moveButton>().enabled = true;
		
		DestroyGameOverObjects();
		
	}
	
	public void CreatePortal()
	{
	}
	
	public IEnumerator DisableRevieveFly()
	{
        yield return new WaitForSeconds(2.5f);
        
		// After the 2.5 s delay, shark spawning is rearmed and the 2000-unit interval restarts
		// from the distance at that moment.
		isRevieveActive = false;
		isSharkManagerOnce = true;

		sharkCreatedAtDistance = DistanceManager.distanceTraveled();
	}
	
	public IEnumerator fixBoulderIssue()
	{
		yield return new WaitForSeconds(3f);
		
		canGenerateBoulderAfterSharkMode = true;
		Debug.Log("fix boulder issue ----------------------- " + canGenerateBoulderAfterSharkMode);
	}
}
