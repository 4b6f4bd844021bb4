/*
 * Drives the main menu scene. Start stores the singleton, finds the Store and the ad manager, and
 * runs SetGameData, which seeds PlayerPrefs on first launch and copies saved diamonds, tickets,
 * high score and upgrade levels into StaticValue. Most other public methods are UI button handlers
 * that switch GameObjects on and off, so the set of visible screens is the menu's navigation
 * state; previousScreen adds one more piece, telling the buy-diamond screen where to return.
 * Update routes Escape to onBackButtonPressed, which closes the topmost open popup or screen in a
 * fixed priority order. Diamond purchases take two steps (a buy button stores a product id, then
 * the confirm popup's ok button buys it), while ticket purchases take one.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using System;

public class MenuControl : MonoBehaviour {

	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this object's Start has run;
	/// other scripts reading it earlier get nothing.
	/// </summary>
	public static MenuControl instance;
	/// <summary>
	/// Found by type in Start, not taken from the inspector value. Many handlers reach into its
	/// popups and screens, so a scene without a Store breaks most store buttons and the back
	/// button.
	/// </summary>
	public Store scrStore;
	public GameObject notEnoughDiamond;
	public GameObject dailyBonusScreen;
	public GameObject mainMenuScreen;
	public GameObject soundOnButtonObj;
	public GameObject soundOffButtonObj;
	public GameObject musicOnButtonObj;
	public GameObject musicOffButtonObj;
	public GameObject settingScreen;
	public GameObject achievementScreen;
	public GameObject storeScreen;
	public GameObject achievementPopup;
	public GameObject helpScreen;
	public GameObject leaderboardScreen;
	public GameObject diamondRewardPopup;
	public GameObject ticketRewardPopup;
	public GameObject facebookLoginPopup;
	public GameObject PurchaseDiamondConfirmPopup;
	public GameObject comicPageScreen;
	public GameObject creditScreen;
	public GameObject FacebookSharePopup;
	public GameObject ShareSuccessPopup;
	public GameObject TwitterSharePopup;
	public GameObject ExitGamePopup;
	public GameObject moreGameScreen;
	public TextMesh diamondsTxt;
	public TextMesh highscoreTxt;
	public GameObject scoreBoxObj;
	/// <summary>
	/// Only two values are written: "mainmenu" in Start and StoreBackButton, and "storescreen" in
	/// StoreButton. BuyDiamondScreenBackButton treats any value other than "mainmenu" as a return
	/// to the store's upgrade screen.
	/// </summary>
	public string previousScreen;
	/// <summary>
	/// Written only by the Tapjoy offer callbacks, as a short status text.
	/// </summary>
	private string output;
	public UnityADManager uam ;
	/// <summary>
	/// Raised with no null check in facebookLoginPopupOkButton, so at least one handler must be
	/// subscribed before that button can be pressed.
	/// </summary>
	public static event Action DispatchPostData;
	public Sprite redPlateSprite ;
	/// <summary>
	/// FacebookButton and TwitterButton index this list with Random.Range(0, 5), which returns 0 to
	/// 4, so it must hold at least five sprites.
	/// </summary>
	public List<Sprite> shareScreenList = new List<Sprite>() ;
	/// <summary>
	/// Set true when the leaderboard falls back to the login popup, and false when the player is
	/// already logged in.
	/// </summary>
	public bool isFirstTimeFacebookPopup = false ;

	public TextMesh facebookShareTxt ;
	public TextMesh twitterShareTxt ;

	public SpriteRenderer facebookShareScreen ;
	public SpriteRenderer twitterShareScreen ;
	/// <summary>
	/// Set when Facebook sharing had to start a login first. Cleared by facebookShareBackButton and
	/// ShareSuccessPopupOkButton.
	/// </summary>
	public bool isFBShareClicked = false ;
	/// <summary>
	/// startH and endH are filled only by checkDeviceWidth, from an exact match on the screen size.
	/// </summary>
	public int startH ;
	public int endH ;

	// Use this for initialization
	void Start () {

		// Set before SetGameData runs, so code reached from that call can already use instance.
		instance = this;
		Debug.Log("Highscore "+StaticValue.getHighScore());
		// If no UnityADManager exists, uam stays null and the reward-ad buttons fail when they
		// pass uam.RewardUser.
		uam = FindObjectOfType<UnityADManager>();
		scrStore = GameObject.FindObjectOfType<Store> ();
		previousScreen = "mainmenu";
		// Must come after scrStore is found, because SetGameData and the handlers it feeds rely on
		// the store references.
		SetGameData ();
		Debug.Log("max life : "+StaticValue.maxLife+"  "+PlayerPrefs.GetInt("upgradeHeart"));
	
	}

	/// <summary>
	/// Despite the name, this also returns true for full screens such as store, help, credits and
	/// leaderboard. onBackButtonPressed uses it to choose between closing something and offering to
	/// exit. notEnoughDiamond is not in the list.
	/// </summary>
	bool isPopUpActive()
	{
		if(achievementPopup.activeInHierarchy == true ||
		   diamondRewardPopup.activeInHierarchy == true ||
		   ticketRewardPopup.activeInHierarchy == true ||
		   facebookLoginPopup.activeInHierarchy == true ||
		   PurchaseDiamondConfirmPopup.activeInHierarchy == true ||
		   ShareSuccessPopup.activeInHierarchy == true ||
		   TwitterSharePopup.activeInHierarchy == true ||
		   ExitGamePopup.activeInHierarchy == true ||
		   FacebookSharePopup.activeInHierarchy == true ||
		   settingScreen.activeInHierarchy == true ||
		   storeScreen.activeInHierarchy == true ||
		   achievementScreen.activeInHierarchy == true ||
		   helpScreen.activeInHierarchy == true ||
		   creditScreen.activeInHierarchy == true ||
		   moreGameScreen.activeInHierarchy == true ||
		   leaderboardScreen.activeInHierarchy == true ||
		   scrStore.buyDiamondPopup.activeInHierarchy == true ||
		   scrStore.storeGetFreeDiamondPopup.activeInHierarchy == true ||
		   scrStore.buyDiamondScreen.activeInHierarchy == true ||
		   dailyBonusScreen.activeInHierarchy == true)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// The first match wins, so the order sets priority. Daily bonus and reward popups close first;
	/// store popups are tested before the buy-diamond screen and the store screen; full screens
	/// come last. Each branch returns at once, so one press closes exactly one layer.
	/// </summary>
	void onBackButtonPressed()
	{
		if(isPopUpActive() == true)
		{
			if(dailyBonusScreen.activeInHierarchy == true)
			{
				dailyBonusScreen.SetActive(false);
				return;
			}
			else if(diamondRewardPopup.activeInHierarchy == true)
			{
				DiamondRewardPopupCloseButton();
				return;
			}
			else if(ticketRewardPopup.activeInHierarchy == true)
			{
				TicketRewardPopupCloseButton();
				return;
			}
			else if(achievementPopup.activeInHierarchy == true)
			{
				CloseAchievementPopup();
				return;
			}
			else if(facebookLoginPopup.activeInHierarchy == true)
			{
				facebookLoginPopupCloseButton();
				return;
			}
			else if(PurchaseDiamondConfirmPopup.activeInHierarchy == true)
			{
				purchaseDiamondConfirmPopupCloseButton();
				return;
			}
			else if(FacebookSharePopup.activeInHierarchy == true ||
					TwitterSharePopup.activeInHierarchy == true)
			{
				facebookShareBackButton();
				return;
			}
			else if(ShareSuccessPopup.activeInHierarchy == true)
			{
				ShareSuccessPopupOkButton();
				return;
			}
			else if(ExitGamePopup.activeInHierarchy == true)
			{
				ExitGamePopupCloseButton();
				return;
			}
			else if(settingScreen.activeInHierarchy == true)
			{
				settingCloseButton();
				return;
			}
			else if(scrStore.buyDiamondPopup.activeInHierarchy == true)
			{
				storeBuyDiaPopupCloseButton();
				return;
			}
			else if(scrStore.buyDiamondScreen.activeInHierarchy == true)
			{
				BuyDiamondScreenBackButton();
				return;
			}
			else if(scrStore.storeGetFreeDiamondPopup.activeInHierarchy == true)
			{
				storeGetFreeCloseButton();
				return;
			}
			else if(storeScreen.activeInHierarchy == true)
			{
				StoreBackButton();
				return;
			}
			else if(achievementScreen.activeInHierarchy == true)
			{
				achievementBackButton();
				return;
			}
			else if(helpScreen.activeInHierarchy == true)
			{
				HelpBackButton();
				return;
			}
			else if(creditScreen.activeInHierarchy == true)
			{
				CreditBackButton();
				return;
			}
			else if(leaderboardScreen.activeInHierarchy == true)
			{
				LeaderboardBackButton();
				return;
			}
			else if(moreGameScreen.activeInHierarchy == true)
			{
				moreGameBackButton();
				return;
			}
		}
		else
		{
			// With nothing else open, back on the main menu asks to quit. If the exit popup is
			// already open, the branch above closes it instead.
			if(mainMenuScreen.activeInHierarchy == true)
			{
				ExitGamePopup.SetActive(true);
			}
		}
	}

	public void showNotEnoughDiamondPopUp()
	{
		Debug.Log ("showNotEnoughDiamondPopUp");
		notEnoughDiamond.SetActive (true);
	}

	public void closeNotEnoughDiamondPopUp()
	{
		Debug.Log ("closeNotEnoughDiamondPopUp");
		notEnoughDiamond.SetActive (false);
	}

	/// <summary>
	/// Closes the warning before opening the buy-diamond popup, so the two never show together.
	/// </summary>
	public void notEnoughDiamondBuyButton()
	{
		Debug.Log ("notEnoughDiamondBuyButton");
		closeNotEnoughDiamondPopUp ();
		StoreDiamondButton ();
	}

	// Update is called once per frame
	void Update () {
		// On Android the hardware back button arrives as KeyCode.Escape, so this handles back
		// presses there too.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			onBackButtonPressed();
		}
	}

	// Remove Tapjoy responders
	void OnDisable()
	{
		TapjoyUnity.Tapjoy.OnOffersResponse -= HandleShowOffers;
		TapjoyUnity.Tapjoy.OnOffersResponseFailure -= HandleShowOffersFailure;
	}
	
	// Add Tapjoy responders
	void OnEnable()
	{
		TapjoyUnity.Tapjoy.OnOffersResponse += HandleShowOffers;
		TapjoyUnity.Tapjoy.OnOffersResponseFailure += HandleShowOffersFailure;
	}
	
	public void HandleShowOffers()
	{
		Debug.Log("C#: HandleShowOffers");
		output = "Offers shown";
	}
	
	public void HandleShowOffersFailure(string error)
	{
		output = "Failed to show offers";
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so "once" is 0 only on first launch or after
	/// the prefs are cleared. That first run writes every store and upgrade key with a starting
	/// value, 100 diamonds and 1 ticket, and turns sound and music on.
	/// </summary>
	void SetGameData()
	{
		if(PlayerPrefs.GetInt("once") == 0)
		{
			PlayerPrefs.SetInt(AnalyticEvent.scoreRangeKey,0);
			PlayerPrefs.SetInt(StaticValue.rateKey,0);
			PlayerPrefs.SetInt("once",1);
			PlayerPrefs.SetInt("diamonds",100);
			StaticValue.diamonds = PlayerPrefs.GetInt("diamonds");
			PlayerPrefs.SetInt("forestIndex",0);
			PlayerPrefs.SetInt("skyIndex",0);
			PlayerPrefs.SetInt("spaceIndex",0);
			PlayerPrefs.SetInt("sharkIndex",0);
			PlayerPrefs.SetInt("catIndex",0);
			PlayerPrefs.SetInt("frogIndex",0);
			PlayerPrefs.SetInt("redbullIndex",0);
			PlayerPrefs.SetInt("superlucyIndex",0);
			PlayerPrefs.SetInt("shieldIndex",0);
			PlayerPrefs.SetInt("greenappleIndex",0);
			PlayerPrefs.SetInt("upgradeHeart",0);
			PlayerPrefs.SetInt("upgradeRedbull",0);
			PlayerPrefs.SetInt("upgradeFirefly",0);
			PlayerPrefs.SetInt("upgradeShield",0);
			PlayerPrefs.SetInt("upgradeCat",0);
			PlayerPrefs.SetInt("upgradeFrog",0);
			PlayerPrefs.SetInt("upgradeApple",0);
			PlayerPrefs.SetInt("upgradeSuperLucy",0);
			PlayerPrefs.SetInt("tickets",1);
			StaticValue.tickets = PlayerPrefs.GetInt("tickets");
			StaticValue.setSoundOn();
			StaticValue.setMusicOn();
		}
		// SetUpgradeValue writes the raw saved levels into StaticValue. SetPowerUpStaticValues, at
		// the end of this method, then replaces most of them with mapped gameplay values, so the
		// two calls must stay in this order.
		SetUpgradeValue ();
		// Writes the highscore key explicitly when it reads as 0, so the key exists in PlayerPrefs
		// from then on.
		if(StaticValue.getHighScore() == 0)
		{
			PlayerPrefs.SetInt ("highscore", 0);
		}
		Debug.Log("-------- "+PlayerPrefs.GetInt("diamonds"));
		StaticValue.diamonds = PlayerPrefs.GetInt("diamonds");
		StaticValue.highscore = StaticValue.getHighScore ();
		diamondsTxt.text = StaticValue.diamonds.ToString();
		if(highscoreTxt != null)
		{
			highscoreTxt.text = StaticValue.highscore.ToString ();
		}
		// With no score yet, the high-score label is hidden. scoreBoxObj is only ever switched on
		// here, never off.
		if (StaticValue.highscore == 0) {
			if(highscoreTxt != null)
			{
				highscoreTxt.gameObject.SetActive (false);
			}
		} else {
			if(highscoreTxt != null)
			{
				highscoreTxt.gameObject.SetActive (true);
			}
			if(scoreBoxObj != null)
			{
				scoreBoxObj.gameObject.SetActive(true);
			}

		}
		// Reloaded on every start, not just the first one, so tickets bought or earned elsewhere
		// appear on the next menu load.
		StaticValue.tickets = PlayerPrefs.GetInt ("tickets");
		SetPowerUpStaticValues ();
	}

	/// <summary>
	/// Turns each saved upgrade level (0 to 4) into a gameplay value in StaticValue. For example, a
	/// saved upgradeRedbull of 2 first becomes maxRedbull 2 in SetUpgradeValue, then 7 here.
	/// </summary>
	void SetPowerUpStaticValues()
	{
		// Firefly grows by 100 per level: 300 at level 0, 700 at level 4. There is no default, so
		// a level outside 0 to 4 keeps the raw level written by SetUpgradeValue.
		switch (PlayerPrefs.GetInt("upgradeFirefly")) {
		
		case 0:

			StaticValue.maxFirefly = 300;
			break;
		case 1:
		
			StaticValue.maxFirefly = 400;
			break;
		case 2:
		
			StaticValue.maxFirefly = 500;
			break;
		case 3:
		
			StaticValue.maxFirefly = 600;
			break;
		case 4:
		
			StaticValue.maxFirefly = 700;
			break;
		}

		// Redbull and SuperLucy use the same table: 5 plus the level, with 5 for any other stored
		// value.
		switch (PlayerPrefs.GetInt("upgradeRedbull")) {
		
		case 0:
		
			StaticValue.maxRedbull = 5;
			break;
		case 1:
		
			StaticValue.maxRedbull = 6;
			break;
		case 2:
		
			StaticValue.maxRedbull = 7;
			break;
		case 3:
		
			StaticValue.maxRedbull = 8;
			break;
		case 4:
		
			StaticValue.maxRedbull = 9;
			break;
		default:
		
			StaticValue.maxRedbull = 5;

			break;

		}

		switch (PlayerPrefs.GetInt("upgradeSuperLucy")) {
		
		case 0:
		
			StaticValue.maxSuperlucy = 5;
			break;
		case 1:
		
			StaticValue.maxSuperlucy = 6;
			break;
		case 2:
		
			StaticValue.maxSuperlucy = 7;
			break;
		case 3:
		
			StaticValue.maxSuperlucy = 8;
			break;
		case 4:
		
			StaticValue.maxSuperlucy = 9;
			break;
		default:
		
			StaticValue.maxSuperlucy = 5;
			break;
		}

		// These values fall as the level rises. Apple goes 15, 12, 11, 10, 9; frog and cat go 5
		// down to 1. Any other stored value gives the level-0 number.
		switch (PlayerPrefs.GetInt("upgradeApple")) {
		
		case 0:
		
			StaticValue.maxApple = 15;
			break;
		case 1:
		
			StaticValue.maxApple = 12;
			break;
		case 2:
		
			StaticValue.maxApple = 11;
			break;
		case 3:
		
			StaticValue.maxApple = 10;
			break;
		case 4:
		
			StaticValue.maxApple = 9;
			break;
		default:

			StaticValue.maxApple = 15;

			break;

	
		}

		switch (PlayerPrefs.GetInt("upgradeFrog")) {
		
		case 0:
		
			StaticValue.maxFrog = 5;
			break;
		case 1:
		
			StaticValue.maxFrog = 4;
			break;
		case 2:
		
			StaticValue.maxFrog = 3;
			break;
		case 3:
		
			StaticValue.maxFrog = 2;
			break;
		case 4:
		
			StaticValue.maxFrog = 1;
			break;
		default:
		
			StaticValue.maxFrog = 5;
		
			break;

		}

		switch (PlayerPrefs.GetInt("upgradeCat")) {
		
		case 0:
		
			StaticValue.maxCat = 5;
			break;
		case 1:
		
			StaticValue.maxCat = 4;
			break;
		case 2:
		
			StaticValue.maxCat = 3;
			break;
		case 3:
		
			StaticValue.maxCat = 2;
			break;
		case 4:
		
			StaticValue.maxCat = 1;
			break;
		default:
		
			StaticValue.maxCat = 5;
			break;
		
		}

		// Shield is 1 plus the level for levels 0 to 3.
		switch (PlayerPrefs.GetInt("upgradeShield")) {
		
		case 0:
		
			StaticValue.maxShield = 1;
			break;
		case 1:
		
			StaticValue.maxShield = 2;
			break;
		case 2:
		
			StaticValue.maxShield = 3;
			break;
		case 3:
		
			StaticValue.maxShield = 4;
			break;

		default:
		
			StaticValue.maxCat = 1;
			break;

		}
	}

	/// <summary>
	/// Copies the raw levels into StaticValue. maxLife is set only here, so it stays the raw
	/// upgradeHeart level; the other seven are replaced afterwards by SetPowerUpStaticValues.
	/// </summary>
	void SetUpgradeValue()
	{
		StaticValue.maxLife = PlayerPrefs.GetInt("upgradeHeart");
		StaticValue.maxRedbull = PlayerPrefs.GetInt("upgradeRedbull");
		StaticValue.maxFirefly = PlayerPrefs.GetInt("upgradeFirefly");
		StaticValue.maxShield = PlayerPrefs.GetInt("upgradeShield");
		StaticValue.maxCat = PlayerPrefs.GetInt("upgradeCat");
		StaticValue.maxFrog = PlayerPrefs.GetInt("upgradeFrog");
		StaticValue.maxApple = PlayerPrefs.GetInt("upgradeApple");
		StaticValue.maxSuperlucy = PlayerPrefs.GetInt("upgradeSuperLucy");
	}

	/// <summary>
	/// The buttons are shown inverted: when sound is on, the "off" button is visible so the player
	/// can turn it off, and the reverse when it is off. Music works the same way. The settings
	/// screen opens over the main menu without hiding it.
	/// </summary>
	public void MainMenuSettingButton()
	{
		Debug.Log ("Main menu setting button...");
		if (StaticValue.isSoundOn () == false) {
						soundOnButtonObj.SetActive (true);
						soundOffButtonObj.SetActive (false);
				} else {
						soundOnButtonObj.SetActive (false);
						soundOffButtonObj.SetActive (true);
				}
		if(StaticValue.isMusicOn() == false)
		{
			musicOnButtonObj.SetActive(true);
			musicOffButtonObj.SetActive(false);
		}
		else
		{
			musicOnButtonObj.SetActive(false);
			musicOffButtonObj.SetActive(true);
		}
		settingScreen.SetActive (true);
	}

	public void MainMenuAchievementButton()
	{
		Debug.Log ("Main menu achievement button...");
		mainMenuScreen.SetActive (false);
		achievementScreen.SetActive (true);
	}

	public void MainMenuAddButton()
	{
		Debug.Log("Main Menu Add Button...");
		scrStore.buyDiamondPopup.SetActive(true);

	}

	/// <summary>
	/// Records "storescreen" so the buy-diamond back button returns here. It hides every upgrade
	/// detail box, refreshes the diamond count and selects the heart icon through UpdateStoreIcon,
	/// so the store always opens on that item.
	/// </summary>
	public void StoreButton()
	{
		Debug.Log ("Store button...");
		previousScreen = "storescreen";
		scrStore.powerIcon.enabled = false;
		scrStore.powerText.enabled = false;
		scrStore.heartBox.SetActive (false);
		scrStore.fireFlyBox.SetActive (false);
		scrStore.shieldBox.SetActive (false);
		scrStore.redbullBox.SetActive (false);
		scrStore.catBox.SetActive (false);
		scrStore.appleBox.SetActive (false);
		scrStore.superLucyBox.SetActive (false);
		scrStore.frogBox.SetActive (false);
		storeScreen.SetActive (true);
		scrStore.upgradeScreen.SetActive(true);
		mainMenuScreen.SetActive (false);
		scrStore.amountTxt.text = StaticValue.diamonds.ToString ();
		scrStore.UpdateStoreIcon (scrStore.heartIcon.name);
	}

	/// <summary>
	/// Sends the analytics event and requests the ads, records the play start time, resets the run
	/// with one life and cleared GUI statics, and shows the comic page while the GamePlay scene
	/// loads.
	/// </summary>
	public void PlayButton()
	{
		EventManager.sendEvent (AnalyticEvent.HOME_SCREEN_PLAY);
		chartboostControl.ShowChartboostAds ();
		AdmobAdControl.createBanner (TextAnchor.LowerCenter);
		AdmobAdControl.showAdmobInterstitials ();
		EventManager.gamePlayStartTime = Time.time;
		Debug.Log ("Play button...");
		StaticValue.lucyLife = 1;
		GUIControl.ResetStaticValues ();
		mainMenuScreen.SetActive (false);
		comicPageScreen.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}

	public void CreditsButton()
	{
		Debug.Log ("Credit button...");
		mainMenuScreen.SetActive (false);
		creditScreen.SetActive (true);
	}

	public void StoreBackButton()
	{
		Debug.Log ("Store back button...");
		previousScreen = "mainmenu";
		scrStore.upgradeScreen.SetActive(false);
		storeScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}
	/// <summary>
	/// Also reached from notEnoughDiamondBuyButton.
	/// </summary>
	public void StoreDiamondButton()
	{
		Debug.Log ("Store diamond button...");
		scrStore.buyDiamondPopup.SetActive (true);
	}
	public void StoreTicketButton()
	{
		Debug.Log ("Store ticket button...");
		scrStore.buyTicketPopup.SetActive (true);
	}
	/// <summary>
	/// The four upgrade buttons differ only in the tier passed for the store's currently selected
	/// icon. The actual purchase waits for upgradeConfirmPopupOkButton.
	/// </summary>
	public void UpgradeButton1()
	{
		Debug.Log ("Upgrade button 1...");
		scrStore.PurchaseUpgradesPopup(scrStore.currentIcon,1);
	}
	public void UpgradeButton2()
	{
		Debug.Log ("Upgrade button 2...");
		scrStore.PurchaseUpgradesPopup(scrStore.currentIcon,2);
	}
	public void UpgradeButton3()
	{
		Debug.Log ("Upgrade button 3...");
		scrStore.PurchaseUpgradesPopup(scrStore.currentIcon,3);
	}
	public void UpgradeButton4()
	{
		Debug.Log ("Upgrade button 4...");
		scrStore.PurchaseUpgradesPopup(scrStore.currentIcon,4);
	}
	public void storeBuyDiaPopupCloseButton()
	{
		Debug.Log ("StoreBuyDiaPopupCloseButton...");
		scrStore.buyDiamondPopup.SetActive(false);
	}
	public void FreeDiamondButton()
	{
		Debug.Log ("Free diamond button...");
		scrStore.buyDiamondPopup.SetActive(false);
		scrStore.storeGetFreeDiamondPopup.SetActive (true);
		EventManager.sendEvent (AnalyticEvent.REWARD_SCREEN);
	}
	/// <summary>
	/// Hides the main menu as well as the store's upgrade screen; BuyDiamondScreenBackButton uses
	/// previousScreen to decide which one to restore.
	/// </summary>
	public void BuyDiamondButton()
	{
		Debug.Log ("Buy diamond button...");
		scrStore.buyDiamondScreen.SetActive(true);
		mainMenuScreen.SetActive (false);
		scrStore.upgradeScreen.SetActive (false);
		scrStore.buyDiamondPopup.SetActive(false);
	}
	public void storeBuyTicketButton()
	{
		Debug.Log ("storeGetTicketButton...");
		scrStore.upgradeScreen.SetActive(false);
		scrStore.buyTicketPopup.SetActive (false);
		scrStore.buyTicketScreen.SetActive (true);
	}
	public void storeFreeTicketButton()
	{
		Debug.Log ("store free ticket button...");
		scrStore.buyTicketPopup.SetActive (false);
		scrStore.storeFreeTicketPopup.SetActive (true);
	}
	public void storeBuyTicketPopupCloseButton()
	{
		Debug.Log ("Store buy ticket popup close button...");
		scrStore.buyTicketPopup.SetActive (false);
	}

	/// <summary>
	/// Only stores the bonus ticket count and product id, then opens the confirm popup. Nothing is
	/// bought until purchaseDiamondConfirmPopupOkButton, which reads androidInAppControl.productID.
	/// Both the ticket label and its shadow get the same number; a missing child is skipped.
	/// </summary>
	public void buyDiamond199()
	{
		Debug.Log ("buy Diamond $1.99 ...");
		StaticValue.getFreeTickets = 2;
		androidInAppControl.productID = 500;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();

		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}

	/// <summary>
	/// Same flow as buyDiamond199, with 3 bonus tickets and its own product id.
	/// </summary>
	public void buyDiamond299()
	{
		Debug.Log ("buy Diamond $2.99 ...");
		StaticValue.getFreeTickets = 3;
		androidInAppControl.productID = 1000;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		
		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}

	/// <summary>
	/// Same flow, with 4 bonus tickets.
	/// </summary>
	public void buyDiamond399()
	{
		Debug.Log ("buy Diamond $3.99 ...");
		StaticValue.getFreeTickets = 4;
		androidInAppControl.productID = 5000;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		
		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}

	/// <summary>
	/// Same flow, with 6 bonus tickets.
	/// </summary>
	public void buyDiamond799()
	{
		Debug.Log ("buy Diamond $7.99 ...");
		StaticValue.getFreeTickets = 6;
		androidInAppControl.productID = 10000;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		
		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}

	/// <summary>
	/// Same flow, with 8 bonus tickets.
	/// </summary>
	public void buyDiamond1199()
	{
		Debug.Log ("buy Diamond $11.99 ...");
		StaticValue.getFreeTickets = 8;
		androidInAppControl.productID = 15000;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		
		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}

	/// <summary>
	/// Same flow, with 10 bonus tickets.
	/// </summary>
	public void buyDiamond2199()
	{
		Debug.Log ("buy Diamond $21.99 ...");
		StaticValue.getFreeTickets = 10;
		androidInAppControl.productID = 30000;
		PurchaseDiamondConfirmPopup.SetActive (true);
		Transform ticTF = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxt");
		if(ticTF != null )
			ticTF.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		
		Transform ticTFSHdow = PurchaseDiamondConfirmPopup.transform.FindChild ("ticketCntTxtShadow");
		if(ticTFSHdow != null )
			ticTFSHdow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
	}
	public void bdsFreeDiamondButton()
	{
		Debug.Log ("Free diamond button in buy button screen...");
		scrStore.storeGetFreeDiamondPopup.SetActive (true);
	}
	/// <summary>
	/// Closes both the diamond and ticket buy screens. Coming from the store, it reopens the
	/// upgrade screen on the heart icon; otherwise it shows the main menu.
	/// </summary>
	public void BuyDiamondScreenBackButton()
	{
		Debug.Log ("Buy diamond screen back button...");
		scrStore.buyDiamondScreen.SetActive (false);
		scrStore.buyTicketScreen.SetActive (false);
		if(previousScreen == "mainmenu")
		{
			mainMenuScreen.SetActive (true);
		}
		else
		{
			scrStore.upgradeScreen.SetActive (true);
			scrStore.UpdateStoreIcon (scrStore.heartIcon.name);
		}
	}
	/// <summary>
	/// Sets the reward flags to diamonds before starting the ad, and passes uam.RewardUser as the
	/// completion callback. storeFreeTicketPopupOkButton sets the opposite pair.
	/// </summary>
	public void playVideoFreeDiamondButton()
	{
		Debug.Log ("Play video free diamond button...");
		StaticValue.isDiamonds = true;
		StaticValue.isTicket = false;
		scrStore.storeGetFreeDiamondPopup.SetActive (false);
		UnityADManager.ShowAd(StaticValue.zoneID, uam.RewardUser);
	}
	public void offerFreeDiamondButton()
	{
		Debug.Log ("Offer free diamond button...");
		TapjoyUnity.Tapjoy.ShowOffers();
		EventManager.sendEvent (AnalyticEvent.REWARD_SCREEN_TAPJOY);
	}
	public void storeGetFreeCloseButton()
	{
		Debug.Log ("Store get free close button...");
		scrStore.storeGetFreeDiamondPopup.SetActive (false);
	}
	
	/// <summary>
	/// Unlike diamonds, ticket packs are bought straight away with no confirm popup. Each button
	/// sets its own product id, then calls PurchaseProduct.
	/// </summary>
	public void buyTicket099()
	{
		Debug.Log ("buy ticket $0.99");
		androidInAppControl.productID = 5;
		androidInAppControl.PurchaseProduct ();
	}
	public void buyTicket199()
	{
		Debug.Log ("buy ticket $1.99 ...");
		androidInAppControl.productID = 10;
		androidInAppControl.PurchaseProduct ();
	}
	public void buyTicket299()
	{
		Debug.Log ("buy ticket $2.99");
		androidInAppControl.productID = 15;
		androidInAppControl.PurchaseProduct ();
	}
	public void buyTicket399()
	{
		Debug.Log ("buy ticket $3.99");
		androidInAppControl.productID = 20;
		androidInAppControl.PurchaseProduct ();
	}
	public void buyTicket499()
	{
		Debug.Log ("buy ticket $4.99");
		androidInAppControl.productID = 25;
		androidInAppControl.PurchaseProduct ();
	}
	public void buyTicket599()
	{
		Debug.Log ("buy ticket $5.99");
		androidInAppControl.productID = 30;
		androidInAppControl.PurchaseProduct ();
	}
	public void btsFreeTicketButton()
	{
		Debug.Log (" buy ticket store Free Ticket Button...");
		scrStore.storeFreeTicketPopup.SetActive (true);

	}
	public void storeFreeTicketPopupCloseButton()
	{
		Debug.Log ("Store free ticket popup close button...");
		scrStore.storeFreeTicketPopup.SetActive (false);
	}
	public void storeFreeTicketPopupOkButton()
	{
		Debug.Log ("Store free ticket popup ok button...");
		StaticValue.isDiamonds = false;
		StaticValue.isTicket = true;
		scrStore.storeFreeTicketPopup.SetActive (false);
		UnityADManager.ShowAd(StaticValue.zoneID, uam.RewardUser);

	}
	/// <summary>
	/// The visible pair flips after each change, so only the button for the opposite state is
	/// shown, matching MainMenuSettingButton.
	/// </summary>
	public void soundOnButton()
	{
		Debug.Log ("sound on button...");
				StaticValue.setSoundOn ();
				soundOnButtonObj.SetActive (false);
				soundOffButtonObj.SetActive (true);
	}
	public void soundOffButton()
	{
		Debug.Log ("sound off button...");
				StaticValue.setSoundOff ();
				soundOnButtonObj.SetActive (true);
				soundOffButtonObj.SetActive (false);
	}
	public void musicOnButton()
	{
		Debug.Log ("music on button...");
				StaticValue.setMusicOn ();
				musicOnButtonObj.SetActive (false);
				musicOffButtonObj.SetActive (true);
	}
	public void musicOffButton()
	{
		Debug.Log ("music off button...");
				StaticValue.setMusicOff ();
		StaticValue.music = 1;
				musicOnButtonObj.SetActive (true);
				musicOffButtonObj.SetActive (false);
	}
	public void settingCloseButton()
	{
		Debug.Log ("setting close button...");
		settingScreen.SetActive (false);
	}

	public void achievementBackButton()
	{
		Debug.Log ("achievement back button...");
		achievementScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}
	public void CloseAchievementPopup()
	{
		Debug.Log ("close achievement popup...");
		achievementPopup.SetActive (false);
	}

	public void HelpButton()
	{
		Debug.Log ("help button...");
		mainMenuScreen.SetActive (false);
		helpScreen.SetActive (true);
	}

	public void HelpBackButton()
	{
		Debug.Log ("Help back button...");
		helpScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}

	/// <summary>
	/// The coroutine runs on this MonoBehaviour, so it stops if the menu object is disabled or
	/// destroyed. It also needs a DailyBonusControl in the scene.
	/// </summary>
	public void DailyBonusCollect()
	{
		Debug.Log ("Daily bonus collect...");
		DailyBonusControl dbc = FindObjectOfType<DailyBonusControl> ();
		StartCoroutine(dbc.CollectingDailyBonus());
	}

	public void upgradeConfirmPopupCloseButton()
	{
		Debug.Log ("upgrade confirm popup close button...");
		scrStore.upgradeConfirmPopUp.SetActive (false);
	}

	/// <summary>
	/// Buys the tier stored in purchaseUpgradeIndex for the current icon, then closes the popup.
	/// </summary>
	public void upgradeConfirmPopupOkButton()
	{
		Debug.Log ("upgrade confirm popup ok button...");
		scrStore.PurchaseUpgrade (scrStore.currentIcon,scrStore.purchaseUpgradeIndex);
		scrStore.upgradeConfirmPopUp.SetActive (false);
	}

	/// <summary>
	/// Logged in, it opens the leaderboard screen. Otherwise it opens the Facebook login popup over
	/// the main menu. Either way it requests global leaderboard data for the current high score and
	/// logs the click.
	/// </summary>
	public void LeaderboardButton()
	{
		Debug.Log ("Leader board button...");
		if(FB.IsLoggedIn == true)
		{
			isFirstTimeFacebookPopup = false ;
			mainMenuScreen.SetActive (false);
			leaderboardScreen.SetActive (true);
		}
		else
		{
			isFirstTimeFacebookPopup = true ;
			mainMenuScreen.SetActive (true);
			facebookLoginPopup.SetActive (true);
		}
		LeaderBoardController lb = LeaderBoardController.getInstance (FB.UserId);
		lb.GetLeaderBoardData (DemoFaceBook.user_Name,StaticValue.highscore,LEADERBOARDTYPE.GLOBAL);
		EventManager.sendEvent (AnalyticEvent.LEADER_BOARD_CLICKED);
	}
	public void LeaderboardBackButton()
	{
		Debug.Log ("Leaderboard Back Button...");
		leaderboardScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}

	/// <summary>
	/// Refreshes the store's diamond label, not diamondsTxt on the main menu.
	/// </summary>
	public void DiamondRewardPopupCloseButton()
	{
		Debug.Log ("Diamond Reward Popup Close Button...");
		diamondRewardPopup.SetActive (false);
		scrStore.amountTxt.text = StaticValue.diamonds.ToString ();
	}

	public void TicketRewardPopupCloseButton()
	{
		Debug.Log ("Ticket Reward Popup Close Button...");
		ticketRewardPopup.SetActive (false);
	}

	/// <summary>
	/// Raises DispatchPostData to its subscribers before closing the popup.
	/// </summary>
	public void facebookLoginPopupOkButton()
	{
		Debug.Log ("facebook Login Popup Ok Button...");
		DispatchPostData();
		facebookLoginPopup.SetActive(false) ;
	}

	public void facebookLoginPopupCloseButton()
	{
		Debug.Log ("facebook Login Popup Close Button...");
		facebookLoginPopup.SetActive(false) ;
	}

	public void purchaseDiamondConfirmPopupCloseButton()
	{
		Debug.Log ("purchase Diamond Confirm Popup Close Button...");
		PurchaseDiamondConfirmPopup.SetActive (false);
	}

	/// <summary>
	/// Buys whatever product id the last buyDiamond button stored, so it must follow one of those
	/// calls.
	/// </summary>
	public void purchaseDiamondConfirmPopupOkButton()
	{
		Debug.Log ("purchase Diamond Confirm Popup Ok Button...");

		androidInAppControl.PurchaseProduct ();
		PurchaseDiamondConfirmPopup.SetActive (false);
	}

	public void CreditBackButton()
	{
		Debug.Log ("credit back button...");
		creditScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}

	public void UpgradeTabButton(){
		Debug.Log ("Upgrade Tab Button...");
		scrStore.upgradeScreen.SetActive (true);
		scrStore.myLucyScreen.SetActive (false);
		scrStore.UpdateStoreIcon (scrStore.heartIcon.name);
	}

	public void myLucyButton(){
		Debug.Log ("myLucyButton...");
		scrStore.upgradeScreen.SetActive (false);
		scrStore.myLucyScreen.SetActive (true);
		EventManager.sendEvent (AnalyticEvent.MY_LUCY_CLICKED);
	}

	/// <summary>
	/// Fills the share card with the high score and one of five random screenshots. If already
	/// logged in, it shows the share popup; if not, it marks isFBShareClicked and starts a login
	/// through facebookControl.
	/// </summary>
	public void FacebookButton()
	{
		Debug.Log ("Facebook Button...");
		facebookShareTxt.text = StaticValue.highscore.ToString ();
		EventManager.sendEvent (AnalyticEvent.FACEBOOK_SHARE_CLICKED);
		int val = UnityEngine.Random.Range (0, 5);
		facebookShareScreen.sprite = shareScreenList [val];

		Debug.Log("Facebook");

		SPFacebook.IsLoginRequestSent = false ;

		if( SA_Singleton<SPFacebook>.instance.IsLoggedIn == true )
		{
			FacebookSharePopup.SetActive (true);
		}
		else
		{
			isFBShareClicked = true ;
			facebookControl fc = FindObjectOfType<facebookControl> ();
			fc.Connect ();
		}

	}
	/// <summary>
	/// Unlike Facebook, it always shows the popup and starts the Twitter connection right away,
	/// with no login check.
	/// </summary>
	public void TwitterButton()
	{
		Debug.Log ("Twitter Button...");
		twitterShareTxt.text = StaticValue.highscore.ToString ();
		EventManager.sendEvent (AnalyticEvent.TWITTER_SHARE_CLICKED);
		int val = UnityEngine.Random.Range (0, 5);
		twitterShareScreen.sprite = shareScreenList [val];
		TwitterSharePopup.SetActive (true);
		twitterControl tc = FindObjectOfType<twitterControl> ();
		tc.ConnectToTwitter ();
	}
	public void facebookShareBackButton()
	{
		isFBShareClicked = false ;
		Debug.Log ("facebookShareBackButton...");
		FacebookSharePopup.SetActive (false);
		TwitterSharePopup.SetActive (false);
	}
	/// <summary>
	/// The screenshot post is left to facebookControl; this handler only forwards the press.
	/// </summary>
	public void ShareButton()
	{
		Debug.Log ("ShareButton...");
		facebookControl fc = FindObjectOfType<facebookControl> ();
		fc.PostScreehShot ();
	}

	/// <summary>
	/// Picks startH and endH from the first exact match, testing some widths, then heights, then
	/// more widths, with 430 and 430 as the fallback. For example, 480x800 matches no width in the
	/// first group and not height 480, then matches height 800, giving 265 and 270. A 720x1280
	/// screen reaches the width-720 test and gets 430.
	/// </summary>
	public void checkDeviceWidth()
	{
		if(Screen.width == 1536)
		{
			startH = 680 ;
			endH = 700 ;
		}

		else if(Screen.width == 1080)
		{
			startH = 640 ;
			endH = 650 ;
		}

		else if(Screen.width == 640)
		{
			startH = 385 ; 
			endH = 375 ; 
		}

		else if(Screen.width == 750)
		{
			startH = 440 ; 
			endH = 460 ; 
		} 

		else if(Screen.height == 480)
		{
			startH = 160 ; 
			endH = 160 ; 
		}

		else if(Screen.height == 800)
		{
			startH = 265 ; 
			endH = 270 ; 
		}

		else if(Screen.height == 854)
		{
			startH = 285 ; 
			endH = 285 ; 
		}
		else if(Screen.width == 720)
		{
			startH = 430 ; 
			endH = 430 ; 
		}
		else if(Screen.width == 540)
		{
			startH = 320 ; 
			endH = 330 ; 
		}
		else
		{
			startH = 430 ; 
			endH = 430 ; 
		}

	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Closes every share popup, returns to the main menu and grants 10 diamonds, saving the new
	/// total to PlayerPrefs at once. Every press grants another 10.
	/// </summary>
	public void ShareSuccessPopupOkButton()
	{
		Debug.Log ("ShareSuccessPopupOkButton...");
		ShareSuccessPopup.SetActive (false);
		FacebookSharePopup.SetActive (false);
		isFBShareClicked = false ;
		TwitterSharePopup.SetActive (false);
		mainMenuScreen.SetActive (true);
		StaticValue.diamonds += 10;
		PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);
		diamondsTxt.text = StaticValue.diamonds.ToString ();
	}

	public void TwitterShareButton()
	{
		Debug.Log ("TwitterShareButton...");
		twitterControl tc = FindObjectOfType<twitterControl> ();
		tc.TwitterScreenShot ();
	}

	public void ExitGamePopupOkButton()
	{
		Debug.Log ("ExitGamePopupOkButton...");
		Application.Quit ();
	}

	public void ExitGamePopupCloseButton()
	{
		Debug.Log ("ExitGamePopupCloseButton...");
		ExitGamePopup.SetActive (false);
	}

	/// <summary>
	/// Closes the settings overlay too, so back from the more-games screen lands on the main menu
	/// alone.
	/// </summary>
	public void moreGameButton()
	{
		settingScreen.SetActive (false);
		moreGameScreen.SetActive (true);
		mainMenuScreen.SetActive (false);
	}	

	void moreGameBackButton()
	{
		mainMenuScreen.SetActive (true);
		moreGameScreen.SetActive (false);
	}

	/// <summary>
	/// The three download buttons each open a fixed store page through Application.OpenURL, which
	/// hands control to an outside app.
	/// </summary>
	public void downloadSmashEmUp()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.brarano.smash");
	}

	public void downloadGlowHockeyUltimate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.brarano.glowhockey");
	}

	public void downloadLucyStrikes()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}
} 
