/*
 * Runs the in-game HUD and the popups around play, pause and game over, mostly as button handlers
 * wired to scene objects. Game state lives in StaticValue statics, and diamonds and tickets spent
 * here are saved to PlayerPrefs. Update reads Escape and, each frame, sets Time.timeScale to 0
 * while any popup checked by anyActivePopUp is open. Other writes to timeScale therefore last only
 * until the next frame. Purchases take two steps: a buy handler sets
 * androidInAppControl.productID, then PurchaseProduct is called. Start sets instance last, and the
 * static ResetStaticValues reads it.
 */
using UnityEngine;

public class GUIControl : MonoBehaviour
{
	/// <summary>
	/// The hearts are indexed from the left. UpdateHUDLife shows or hides each one by its index
	/// against maxLife or lucyLife, so both arrays need their entries assigned in the inspector.
	/// </summary>
	public GameObject[] emptyHearts = new GameObject[5];

	public GameObject[] hearts = new GameObject[5];

	public TextMesh resultPopUpMessage;

	public TextMesh confirmMiniGamePopUpText;

	public Transform bottomHUD;

	public Transform topHUD;

	public GameObject pauseScreen;

	public Transform heartBox;

	public GameObject countDown;

	public GameManager gm;

	public GameObject StoreScreen;

	public GameObject tutorialObject;

	public GameObject NotEnoughtEmptySlotsPopUp;

	public GameObject StoreBuyDiamondPopup;

	public GameObject StoreGetFreeDiamondPopup;

	public GameObject DiamondRewardPopup;

	public GameObject BuyDiamondScreen;

	public GameObject PurchaseDiamondConfirmPopup;

	public GameObject StoreBuyTicketPopup;

	public GameObject StoreFreeTicketPopup;

	public GameObject TicketRewardPopup;

	public GameObject BuyTicketScreen;

	public GameObject ReviveConfirmPopup;

	public GameObject NotEnoughDiamondPopup;

	public GameObject NotEnoughTikcetPopup;

	public GameObject PauseSoundOnButtonObj;

	public GameObject PauseSoundOffButtonObj;

	public GameObject PauseMusicOnButtonObj;

	public GameObject PauseMusicOffButtonObj;

	public GameObject MiniGameResultPopUp;

	public GameObject MiniGameConfirmPopUp;

	public GameObject miniGameScreen;

	public GameObject blackBG;

	/// <summary>
	/// While true, MiniGameButton asks for confirmation first, and ResetStaticValues keeps lucyLife
	/// instead of resetting it to 1. okMiniGameConfirmPopUp and ReviveConfirmPopupOkButton clear
	/// it.
	/// </summary>
	public bool showPopUpOnGameOverScreen;

	public UnityADManager uam;

	/// <summary>
	/// When true, MiniGameBackButton runs ReviveFunction without charging diamonds. ReviveFunction
	/// clears it again, so one flag grants one revive. It is not set anywhere in this class.
	/// </summary>
	public bool isSlotReviveBool;

	public TextMesh reviveCostTxt;

	public TextMesh reviveCostTxtShadow;

	public TextMesh reviveTxt;

	public TextMesh reviveTxtShadow;

	/// <summary>
	/// This is static, so it keeps counting across the scene reloads done by RestartButton and sets
	/// how often RestartButton shows a Unity ad.
	/// </summary>
	private static int restartCount;

	/// <summary>
	/// Assigned only at the end of Start, so it is null before the first Start in a scene.
	/// </summary>
	public static GUIControl instance;

	/// <summary>
	/// The game is auto-paused only when the app is backgrounded mid-play. Nothing happens while
	/// blackBG is shown or after game over. Nothing happens either when timeScale is already 0,
	/// meaning a popup has already frozen play.
	/// </summary>
	private void OnApplicationPause(bool isPaused)
	{
		if (blackBG != null && blackBG.activeInHierarchy)
		{
			return;
		}
		if (StaticValue.isGameOver)
		{
			return;
		}
		if (isPaused && Time.timeScale != 0f)
		{
			PauseButton();
		}
	}

	public void NotEnoughEmptySlotsPopUpClose()
	{
		NotEnoughtEmptySlotsPopUp.SetActive(false);
	}

	public void NotEnoughEmptySlotsPopUpUpgrade()
	{
		NotEnoughtEmptySlotsPopUp.SetActive(false);
		StoreScreen.SetActive(true);
		instance.countDown.SetActive(false);
	}

	public void showNotEnoughEmptySlotsPopUp()
	{
		NotEnoughtEmptySlotsPopUp.SetActive(true);
	}

	/// <summary>
	/// On game over, Back closes one popup per press in the order checked here, and goes to the
	/// main menu only when none of them is open. During play it toggles between pause and resume.
	/// </summary>
	private void onBackButtonPressed()
	{
		if (blackBG != null && blackBG.activeInHierarchy)
		{
			return;
		}
		if (StaticValue.isGameOver)
		{
			if (NotEnoughtEmptySlotsPopUp.activeInHierarchy)
			{
				NotEnoughtEmptySlotsPopUp.SetActive(false);
			}
			else if (DiamondRewardPopup.activeInHierarchy)
			{
				DiamondRewardPopupCloseButton();
			}
			else if (NotEnoughDiamondPopup.activeInHierarchy)
			{
				NotEnoughDiamondPopupCloseButton();
			}
			else if (StoreBuyDiamondPopup.activeInHierarchy)
			{
				storeBuyDiaPopupCloseButton();
			}
			else if (StoreFreeTicketPopup.activeInHierarchy)
			{
				storeFreeTicketPopupCloseButton();
			}
			else if (StoreGetFreeDiamondPopup.activeInHierarchy)
			{
				storeGetFreeCloseButton();
			}
			else if (TicketRewardPopup.activeInHierarchy)
			{
				TicketRewardPopupCloseButton();
			}
			else if (BuyDiamondScreen.activeInHierarchy || BuyTicketScreen.activeInHierarchy)
			{
				// Both store screens share one back handler, which hides both.
				BuyDiamondScreenBackButton();
			}
			else
			{
				HomeButton();
			}
		}
		else if (pauseScreen.activeInHierarchy)
		{
			ResumeButton();
		}
		else
		{
			PauseButton();
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			onBackButtonPressed();
		}
		// This runs every frame, so it overrides any other timeScale value one frame later. For
		// example, offerFreeDiamondButton sets 0, but time resumes next frame unless one of the
		// listed popups is open.
		Time.timeScale = !anyActivePopUp() ? 1 : 0;
	}

	/// <summary>
	/// Only tutorialObject is null-checked, so every other field here must be assigned.
	/// PurchaseDiamondConfirmPopup, ReviveConfirmPopup and the mini-game screens are not checked,
	/// so time keeps running while only they are shown.
	/// </summary>
	public bool anyActivePopUp()
	{
		return DiamondRewardPopup.activeInHierarchy || NotEnoughDiamondPopup.activeInHierarchy || StoreBuyDiamondPopup.activeInHierarchy || StoreFreeTicketPopup.activeInHierarchy || StoreGetFreeDiamondPopup.activeInHierarchy || TicketRewardPopup.activeInHierarchy || BuyDiamondScreen.activeInHierarchy || pauseScreen.activeInHierarchy || BuyTicketScreen.activeInHierarchy || NotEnoughtEmptySlotsPopUp.activeInHierarchy || (tutorialObject != null && tutorialObject.activeInHierarchy);
	}

	private void Start()
	{
		resultPopUpMessage.text = "Click on replay or revive\n\nto use your reward";
		confirmMiniGamePopUpText.text = "Are you sure you want\nto proceed??\n\nDoing so will make you loose\nyour previous reward";
		// The orthographic size is half the view height. Width follows from the screen aspect. For
		// example, size 5 gives height 10, and on a 1080x1920 screen the width is 10 / 1920 * 1080
		// = 5.625.
		float cameraHeight = Camera.main.orthographicSize * 2f;
		float cameraWidth = cameraHeight / Screen.height * Screen.width;
		// Both HUD roots are scaled uniformly by the world width of the view, so they span the
		// screen at any aspect ratio.
		bottomHUD.localScale = new Vector3(cameraWidth, cameraWidth, 1f);
		topHUD.localScale = new Vector3(cameraWidth, cameraWidth, 1f);
		uam = FindObjectOfType<UnityADManager>();
		gm = FindObjectOfType<GameManager>();
		UpdateHUDLife();
		// The saved sound and music settings choose which of each On/Off button pair is visible,
		// so the pause screen matches the stored state.
		if (!StaticValue.isSoundOn())
		{
			PauseSoundOnButtonObj.SetActive(false);
			PauseSoundOffButtonObj.SetActive(true);
		}
		else
		{
			PauseSoundOnButtonObj.SetActive(true);
			PauseSoundOffButtonObj.SetActive(false);
		}
		if (!StaticValue.isMusicOn())
		{
			PauseMusicOnButtonObj.SetActive(false);
			PauseMusicOffButtonObj.SetActive(true);
		}
		else
		{
			PauseMusicOnButtonObj.SetActive(true);
			PauseMusicOffButtonObj.SetActive(false);
		}
		// Set last, so instance stays null until Start finishes; ResetStaticValues checks for
		// that.
		instance = this;
	}

	public void PauseButton()
	{
		Debug.Log("pause button...");
		pauseScreen.SetActive(true);
		topHUD.gameObject.SetActive(false);
		bottomHUD.gameObject.SetActive(false);
		// When tempDiamonds exceeds diamonds, pausing adds 2 diamonds and refreshes the DiamondTxt
		// child of the bottom HUD. That child must exist, because its result is used without a
		// check.
		if (StaticValue.tempDiamonds > StaticValue.diamonds)
		{
			StaticValue.diamonds += 2;
			Transform diamondTxt = bottomHUD.FindChild("DiamondTxt");
			diamondTxt.GetComponent<TextMesh>().text = StaticValue.diamonds.ToString();
		}
		// A banner is shown at the top while paused. ResumeButton, RestartButton and HomeButton
		// move it back to the bottom.
		AdmobAdControl.createBanner(TextAnchor.UpperCenter);
	}

	public void UpdateHUDLife()
	{
		// heartBox moves right as maxLife grows, for example -0.6 at 0 and -0.38 at 3. Values 4
		// and 5 share -0.31, and any value outside 0–5 leaves the position unchanged.
		switch (StaticValue.maxLife)
		{
		case 0:
			heartBox.localPosition = new Vector3(-0.6f, 0.045f, 1f);
			break;
		case 1:
			heartBox.localPosition = new Vector3(-0.53f, 0.045f, 1f);
			break;
		case 2:
			heartBox.localPosition = new Vector3(-0.46f, 0.045f, 1f);
			break;
		case 3:
			heartBox.localPosition = new Vector3(-0.38f, 0.045f, 1f);
			break;
		case 4:
			heartBox.localPosition = new Vector3(-0.31f, 0.045f, 1f);
			break;
		case 5:
			heartBox.localPosition = new Vector3(-0.31f, 0.045f, 1f);
			break;
		}
		for (int i = 0; i < emptyHearts.Length; i++)
		{
			// Empty heart i stays visible while i <= maxLife. With maxLife 2, indices 0, 1 and 2
			// are shown, and 3 and 4 are hidden.
			if (StaticValue.maxLife < i)
			{
				emptyHearts[i].SetActive(false);
			}
			else
			{
				emptyHearts[i].SetActive(true);
			}
		}
		Debug.Log("*** > " + StaticValue.lucyLife);
		for (int j = 0; j < hearts.Length; j++)
		{
			// Full heart j is shown only while j < lucyLife. With lucyLife 3, hearts 0–2 are
			// visible, drawn over the empty outlines.
			if (StaticValue.lucyLife <= j)
			{
				hearts[j].SetActive(false);
			}
			else
			{
				hearts[j].SetActive(true);
			}
		}
	}

	public void RestartButton()
	{
		Debug.Log("Restart button...");
		gm.smokeTrail.SetActive(true);
		// The statics are reset before the scene reloads, because StaticValue survives LoadLevel
		// while this component does not.
		ResetStaticValues();
		EventManager.gamePlayStartTime = Time.time;
		EventManager.sendEvent(AnalyticEvent.GAME_OVER_TO_REPLAY);
		// The postfix ++ compares the old value. Counts 0, 1, 2, 3, 4 give remainders 0, 1, 2, 0,
		// 1, so a Unity ad plays on the 2nd, 5th, 8th and later restarts. The AdMob interstitial
		// below is requested on every restart.
		if (restartCount++ % 3 == 1)
		{
			UnityADManager.ShowAd();
		}
		AdmobAdControl.showAdmobInterstitials();
		AdmobAdControl.createBanner(TextAnchor.LowerCenter);
		Application.LoadLevel("GamePlay");
	}

	public static void ResetStaticValues()
	{
		StaticValue.score = 0;
		Debug.Log(instance == null);
		// lucyLife is reset to 1 only when a GUIControl exists and no reward is pending, so a
		// pending mini-game reward keeps the current life count into the next run.
		if (instance != null && !instance.showPopUpOnGameOverScreen)
		{
			Debug.Log("!instance.showPopUpOnGameOverScreen " + !instance.showPopUpOnGameOverScreen);
			StaticValue.lucyLife = 1;
		}
		StaticValue.isGameStart = false;
		StaticValue.isGameOver = false;
		// Resetting reviveIndex makes the next run's revive pricing start from its first step
		// again.
		StaticValue.reviveIndex = 0;
		Debug.Log("StaticValue.lucyLife >>>>>> " + StaticValue.lucyLife);
	}

	public void HomeButton()
	{
		AdmobAdControl.createBanner(TextAnchor.LowerCenter);
		// Time is restored before leaving, because Update in this scene no longer runs after the
		// load.
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}

	public void ReviveButton()
	{
		EventManager.sendEvent(AnalyticEvent.GAME_OVER_TO_REVIVE);
		EventManager.gamePlayStartTime = Time.time;
		gm.isSharkActive = false;
		gm.canGenerateBoulderAfterSharkMode = true;
		gm.isBoulderActiveBool = false;
		Debug.Log("revive button...");
		// The diamond check applies only while reviveIndex < 4, which keeps the REVIVE_COST lookup
		// in range. From index 4 on, the popup opens without a check, and
		// ReviveConfirmPopupOkButton still enforces the cost.
		if (StaticValue.reviveIndex < 4 && StaticValue.diamonds < StaticValue.REVIVE_COST[StaticValue.reviveIndex])
		{
			showNotEnoughtDiamondPopUp();
			ReviveConfirmPopup.SetActive(false);
			return;
		}
		ReviveConfirmPopup.SetActive(true);
		// The prices shown are literal strings chosen by reviveIndex. They are not read from
		// REVIVE_COST.
		if (StaticValue.reviveIndex == 0)
		{
			reviveTxt.text = "Your first revive will cost you";
			reviveTxtShadow.text = "Your first revive will cost you";
			reviveCostTxt.text = "100";
			reviveCostTxtShadow.text = "100";
		}
		else if (StaticValue.reviveIndex == 1)
		{
			reviveTxt.text = "Your second revive will cost you";
			reviveTxtShadow.text = "Your second revive will cost you";
			reviveCostTxt.text = "150";
			reviveCostTxtShadow.text = "150";
		}
		else if (StaticValue.reviveIndex == 2)
		{
			reviveTxt.text = "Your third revive will cost you";
			reviveTxtShadow.text = "Your third revive will cost you";
			reviveCostTxt.text = "250";
			reviveCostTxtShadow.text = "250";
		}
		else if (StaticValue.reviveIndex >= 3)
		{
			reviveTxt.text = "Your revive will now cost you";
			reviveTxtShadow.text = "Your revive will now cost you";
			reviveCostTxt.text = "300";
			reviveCostTxtShadow.text = "300";
		}
	}

	private void ReviveFunction()
	{
		isSlotReviveBool = false;
		gm.isCat_FrogOnce = true;
		TopColControl topColControl = FindObjectOfType<TopColControl>();
		gm.smokeTrail.SetActive(true);
		float platformY = topColControl.transform.position.y;
		// The loop body runs exactly once. It places a single platform, with gems, one
		// GAP_BTW_PLATFORMS above the current top column, so there is footing after the revive.
		for (int i = 0; i < 1; i++)
		{
			platformY += topColControl.gcs.GAP_BTW_PLATFORMS;
			Vector3 pos = new Vector3(0f, platformY, 0f);
			topColControl.gcs.CreateRandomPlatform(pos);
			topColControl.gcs.RandomGems(pos);
		}
		gm.bottomColObj.SetActive(true);
		Debug.Log("Revive button...");
		gm.lucyPlayerObj.SetActive(true);
		gm.fallingLucyObj.SetActive(false);
		gm.lucyUnconciousObj.SetActive(false);
		StaticValue.isGameStart = true;
		StaticValue.isGameOver = false;
		gm.isRevieveActive = true;
		CameraControl.isCameraMove = true;
		// The body is made non-kinematic again so physics moves the player once play resumes.
		gm.lucyObj.GetComponent<Rigidbody>().isKinematic = false;
		gm.GameTopHUD.SetActive(true);
		gm.GameBottonHUD.SetActive(true);
		// The camera limit is set to the player's current height, so the camera resumes from where
		// the revived player stands.
		CameraControl.limitY = gm.lucyObj.transform.position.y;
		DisableGameOverContent();
		gm.isSharkInGame = false;
		gm.isBoulderActiveBool = false;
		gm.isGoldFishActive = false;
		// Both diamond counters are reset to the current total, so bonus spawns tied to diamond
		// counts start from the revive point.
		gm.diamondsCatFrogCreated = StaticValue.diamonds;
		gm.diamondsBonusCreated = StaticValue.diamonds;
		LucyControl lucyControl = FindObjectOfType<LucyControl>();
		lucyControl.isGreenAppleActiveBool = false;
		// The coroutine runs on this component, so it stops if this GUIControl is disabled or
		// destroyed.
		StartCoroutine(gm.DisableRevieveFly());
	}

	public void ResumeButton()
	{
		pauseScreen.SetActive(false);
		topHUD.gameObject.SetActive(true);
		bottomHUD.gameObject.SetActive(true);
		AdmobAdControl.createBanner(TextAnchor.LowerCenter);
	}

	/// <summary>
	/// This flips the stored setting but does not swap the On/Off button objects.
	/// PauseSoundOnButton and PauseSoundOffButton do both.
	/// </summary>
	public void PauseSoundButton()
	{
		Debug.Log("pause sound button...");
		if (StaticValue.isSoundOn())
		{
			StaticValue.setSoundOff();
		}
		else
		{
			StaticValue.setSoundOn();
		}
	}

	/// <summary>
	/// Pressing the visible On button turns sound off, so the Off button is shown in its place.
	/// </summary>
	public void PauseSoundOnButton()
	{
		Debug.Log("PauseSoundOnButton...");
		PauseSoundOnButtonObj.SetActive(false);
		PauseSoundOffButtonObj.SetActive(true);
		StaticValue.setSoundOff();
	}

	public void PauseSoundOffButton()
	{
		Debug.Log("PauseSoundOffButton...");
		PauseSoundOnButtonObj.SetActive(true);
		PauseSoundOffButtonObj.SetActive(false);
		StaticValue.setSoundOn();
	}

	/// <summary>
	/// Like PauseSoundButton, this changes only the stored music setting and leaves the button
	/// objects as they are.
	/// </summary>
	public void PauseMusicButton()
	{
		Debug.Log("pause music button...");
		if (StaticValue.isMusicOn())
		{
			StaticValue.setMusicOff();
		}
		else
		{
			StaticValue.setMusicOn();
		}
	}

	public void PauseMusicOnButton()
	{
		Debug.Log("PauseMusicOnButton...");
		PauseMusicOnButtonObj.SetActive(false);
		PauseMusicOffButtonObj.SetActive(true);
		StaticValue.setMusicOff();
	}

	public void PauseMusicOffButton()
	{
		Debug.Log("PauseMusicOffButton...");
		PauseMusicOnButtonObj.SetActive(true);
		PauseMusicOffButtonObj.SetActive(false);
		StaticValue.setMusicOn();
	}

	public void PauseFacebookButton()
	{
		Debug.Log("pause facebook button...");
	}

	public void GetGameOverDiamondButton()
	{
		Debug.Log("Get game over diamond button...");
		StoreBuyDiamondPopup.SetActive(true);
		EventManager.sendEvent(AnalyticEvent.REWARD_SCREEN);
	}

	public void GetGameOverTicketButton()
	{
		Debug.Log("Get game over ticket button...");
		BuyDiamondScreen.SetActive(false);
		BuyTicketScreen.SetActive(true);
	}

	private void DisableGameOverContent()
	{
		// GameObject.Find matches only active objects by name. Each of these must exist and be
		// active when this runs, because the results are used without a null check.
		GameObject chairObj = GameObject.Find("Chair");
		chairObj.transform.localPosition = new Vector3(1f, -21.61f, -16f);
		// Each game-over element is put back at a fixed local position, and its moveButton is
		// disabled so it stays there during the revived run.
		chairObj.GetComponent<moveButton>().enabled = false;
		GameObject gramoObj = GameObject.Find("Table_Gramo");
		gramoObj.transform.localPosition = new Vector3(-11f, -7.65f, -16f);
		gramoObj.GetComponent<moveButton>().enabled = false;
		GameObject cupboardObj = GameObject.Find("Cupboard");
		cupboardObj.transform.localPosition = new Vector3(9f, -6f, -15f);
		cupboardObj.GetComponent<moveButton>().enabled = false;
		GameObject catPosterObj = GameObject.Find("Cat_Poster");
		catPosterObj.transform.localPosition = new Vector3(-10f, 0f, -16f);
		catPosterObj.GetComponent<moveButton>().enabled = false;
		GameObject sharkPosterObj = GameObject.Find("Shark_poster");
		sharkPosterObj.transform.localPosition = new Vector3(1042f, 1f, -14f);
		sharkPosterObj.GetComponent<moveButton>().enabled = false;
		GameObject gameOverTitleObj = GameObject.Find("GameOver_Title");
		gameOverTitleObj.transform.localPosition = new Vector3(0f, 0.468f, -1f);
		gameOverTitleObj.GetComponent<moveButton>().enabled = false;
		GameObject scoreBoxObj = GameObject.Find("ScoreBox");
		scoreBoxObj.transform.localPosition = new Vector3(0f, 0.918f, -1f);
		scoreBoxObj.GetComponent<moveButton>().enabled = false;
		GameObject diamondBoxObj = GameObject.Find("DiamondBox");
		diamondBoxObj.transform.localPosition = new Vector3(-0.01f, 0.81f, -1f);
		diamondBoxObj.GetComponent<moveButton>().enabled = false;
		GameObject hiscoreBoxObj = GameObject.Find("Hi-ScoreBox");
		hiscoreBoxObj.transform.localPosition = new Vector3(0.007f, 0.809f, -1f);
		hiscoreBoxObj.GetComponent<moveButton>().enabled = false;
		GameObject homeButtonObj = GameObject.Find("HomeButton");
		homeButtonObj.transform.localPosition = new Vector3(-0.75f, -0.071f, 1f);
		homeButtonObj.GetComponent<moveButton>().enabled = false;
		GameObject buttonBGObj = GameObject.Find("ButtonBG");
		buttonBGObj.transform.localPosition = new Vector3(0.42f, 0.25f, -1f);
		buttonBGObj.GetComponent<moveButton>().enabled = false;
		GameObject restartButton = GameObject.Find("RestartButton");
		restartButton.transform.localPosition = new Vector3(-10.67f, 4.04f, 0f);
		restartButton.GetComponent<moveButton>().enabled = false;
		GameObject miniGameButton = GameObject.Find("MiniGameButton");
		miniGameButton.transform.localPosition = new Vector3(10.67f, 4.04f, 0f);
		miniGameButton.GetComponent<moveButton>().enabled = false;
		GameObject reviveButtonObj = GameObject.Find("ReviveButton");
		reviveButtonObj.transform.localPosition = new Vector3(0f, -2.85f, -1f);
		reviveButtonObj.GetComponent<moveButton>().enabled = false;
	}

	public void storeBuyDiaPopupCloseButton()
	{
		Debug.Log("StoreBuyDiaPopupCloseButton...");
		StoreBuyDiamondPopup.SetActive(false);
	}

	public void FreeDiamondButton()
	{
		Debug.Log("Free diamond button...");
		StoreBuyDiamondPopup.SetActive(false);
		StoreGetFreeDiamondPopup.SetActive(true);
		EventManager.sendEvent(AnalyticEvent.REWARD_SCREEN);
	}

	public void BuyDiamondButton()
	{
		Debug.Log("Buy diamond button...");
		BuyDiamondScreen.SetActive(true);
		BuyTicketScreen.SetActive(false);
		StoreBuyDiamondPopup.SetActive(false);
	}

	public void storeGetFreeCloseButton()
	{
		Debug.Log("Store get free close button...");
		StoreGetFreeDiamondPopup.SetActive(false);
	}

	/// <summary>
	/// The flags tell the shared RewardUser callback what to grant. Diamonds are set here and
	/// tickets in storeFreeTicketPopupOkButton, before the ad starts.
	/// </summary>
	public void playVideoFreeDiamondButton()
	{
		Debug.Log("Play video free diamond button...");
		StaticValue.isDiamonds = true;
		StaticValue.isTicket = false;
		StoreGetFreeDiamondPopup.SetActive(false);
		UnityADManager.ShowAd(StaticValue.zoneID, uam.RewardUser);
	}

	public void offerFreeDiamondButton()
	{
		Debug.Log("Offer free diamond button...");
		// This freeze lasts only one frame unless a popup checked by anyActivePopUp is open,
		// because Update recomputes timeScale.
		Time.timeScale = 0f;
		TapjoyUnity.Tapjoy.ShowOffers();
		EventManager.sendEvent(AnalyticEvent.REWARD_SCREEN_TAPJOY);
	}

	public void DiamondRewardPopupCloseButton()
	{
		Debug.Log("Diamond Reward Popup Close Button...");
		DiamondRewardPopup.SetActive(false);
		Time.timeScale = 1f;
	}

	public void bdsFreeDiamondButton()
	{
		Debug.Log("Free diamond button in buy button screen...");
		StoreBuyDiamondPopup.SetActive(true);
	}

	/// <summary>
	/// Nothing is bought yet. The ticket bonus and productID are stored, and the confirm popup
	/// shows the bonus. purchaseDiamondConfirmPopupOkButton then calls PurchaseProduct with this
	/// productID.
	/// </summary>
	public void buyDiamond199()
	{
		Debug.Log("buy Diamond $1.99 ...");
		StaticValue.getFreeTickets = 2;
		androidInAppControl.productID = 500;
		PurchaseDiamondConfirmPopup.SetActive(true);
		// Both count labels are optional children, so a missing one is skipped rather than
		// failing.
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	/// <summary>
	/// Same two-step flow as buyDiamond199, with a bonus of 3 tickets.
	/// </summary>
	public void buyDiamond299()
	{
		Debug.Log("buy Diamond $2.99 ...");
		StaticValue.getFreeTickets = 3;
		androidInAppControl.productID = 1000;
		PurchaseDiamondConfirmPopup.SetActive(true);
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	/// <summary>
	/// Same two-step flow as buyDiamond199, with a bonus of 4 tickets.
	/// </summary>
	public void buyDiamond399()
	{
		Debug.Log("buy Diamond $3.99 ...");
		StaticValue.getFreeTickets = 4;
		androidInAppControl.productID = 5000;
		PurchaseDiamondConfirmPopup.SetActive(true);
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	/// <summary>
	/// Same two-step flow as buyDiamond199, with a bonus of 6 tickets.
	/// </summary>
	public void buyDiamond799()
	{
		Debug.Log("buy Diamond $7.99 ...");
		StaticValue.getFreeTickets = 6;
		androidInAppControl.productID = 10000;
		PurchaseDiamondConfirmPopup.SetActive(true);
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	/// <summary>
	/// Same two-step flow as buyDiamond199, with a bonus of 8 tickets.
	/// </summary>
	public void buyDiamond1199()
	{
		Debug.Log("buy Diamond $11.99 ...");
		StaticValue.getFreeTickets = 8;
		androidInAppControl.productID = 15000;
		PurchaseDiamondConfirmPopup.SetActive(true);
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	/// <summary>
	/// Same two-step flow as buyDiamond199, with a bonus of 10 tickets.
	/// </summary>
	public void buyDiamond2199()
	{
		Debug.Log("buy Diamond $21.99 ...");
		StaticValue.getFreeTickets = 10;
		androidInAppControl.productID = 30000;
		PurchaseDiamondConfirmPopup.SetActive(true);
		Transform ticketCntTxt = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxt");
		if (ticketCntTxt != null)
		{
			ticketCntTxt.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
		Transform ticketCntTxtShadow = PurchaseDiamondConfirmPopup.transform.FindChild("ticketCntTxtShadow");
		if (ticketCntTxtShadow != null)
		{
			ticketCntTxtShadow.GetComponent<TextMesh>().text = StaticValue.getFreeTickets.ToString();
		}
	}

	public void purchaseDiamondConfirmPopupCloseButton()
	{
		Debug.Log("purchase Diamond Confirm Popup Close Button...");
		PurchaseDiamondConfirmPopup.SetActive(false);
	}

	public void purchaseDiamondConfirmPopupOkButton()
	{
		Debug.Log("purchase Diamond Confirm Popup Ok Button...");
		// The purchase uses whichever productID the last buyDiamond handler set, so the popup must
		// be opened by one of them first.
		androidInAppControl.PurchaseProduct();
		PurchaseDiamondConfirmPopup.SetActive(false);
	}

	public void storeBuyTicketPopupCloseButton()
	{
		Debug.Log("Store buy ticket popup close button...");
		StoreBuyTicketPopup.SetActive(false);
	}

	public void storeBuyTicketButton()
	{
		Debug.Log("storeGetTicketButton...");
		StoreBuyTicketPopup.SetActive(false);
		BuyTicketScreen.SetActive(true);
	}

	public void storeFreeTicketButton()
	{
		Debug.Log("store free ticket button...");
		StoreBuyTicketPopup.SetActive(false);
		StoreFreeTicketPopup.SetActive(true);
	}

	public void storeFreeTicketPopupCloseButton()
	{
		Debug.Log("Store free ticket popup close button...");
		StoreFreeTicketPopup.SetActive(false);
	}

	public void storeFreeTicketPopupOkButton()
	{
		Debug.Log("Store free ticket popup ok button...");
		StaticValue.isDiamonds = false;
		StaticValue.isTicket = true;
		StoreFreeTicketPopup.SetActive(false);
		UnityADManager.ShowAd(StaticValue.zoneID, uam.RewardUser);
	}

	public void TicketRewardPopupCloseButton()
	{
		Debug.Log("Ticket Reward Popup Close Button...");
		TicketRewardPopup.SetActive(false);
	}

	public void BuyDiamondScreenBackButton()
	{
		Debug.Log("Buy diamond screen back button...");
		BuyDiamondScreen.SetActive(false);
		BuyTicketScreen.SetActive(false);
	}

	/// <summary>
	/// Ticket packs skip the confirm popup: the productID is set and the purchase starts at once.
	/// </summary>
	public void buyTicket099()
	{
		Debug.Log("buy ticket $0.99");
		androidInAppControl.productID = 5;
		androidInAppControl.PurchaseProduct();
	}

	public void buyTicket199()
	{
		Debug.Log("buy ticket $1.99 ...");
		androidInAppControl.productID = 10;
		androidInAppControl.PurchaseProduct();
	}

	public void buyTicket299()
	{
		Debug.Log("buy ticket $2.99");
		androidInAppControl.productID = 15;
		androidInAppControl.PurchaseProduct();
	}

	public void buyTicket399()
	{
		Debug.Log("buy ticket $3.99");
		androidInAppControl.productID = 20;
		androidInAppControl.PurchaseProduct();
	}

	public void buyTicket499()
	{
		Debug.Log("buy ticket $4.99");
		androidInAppControl.productID = 25;
		androidInAppControl.PurchaseProduct();
	}

	public void buyTicket599()
	{
		Debug.Log("buy ticket $5.99");
		androidInAppControl.productID = 30;
		androidInAppControl.PurchaseProduct();
	}

	public void btsFreeTicketButton()
	{
		Debug.Log(" buy ticket store Free Ticket Button...");
		StoreFreeTicketPopup.SetActive(true);
	}

	/// <summary>
	/// The slot is found fresh on each press. A press while it is spinning does nothing, so one
	/// ticket pays for one spin.
	/// </summary>
	public void SpinButton()
	{
		SlotControl slotControl = FindObjectOfType<SlotControl>();
		Debug.Log("spin button..." + slotControl.isSlotRunningBool);
		if (slotControl.isSlotRunningBool)
		{
			return;
		}
		if (StaticValue.tickets > 0)
		{
			Debug.Log("ticket is available...");
			slotControl.isSlotRunningBool = true;
			slotControl.winTxt.text = string.Empty;
			// The decremented count is saved at once, so the ticket stays spent even if the app
			// closes mid-spin.
			StaticValue.tickets--;
			PlayerPrefs.SetInt("tickets", StaticValue.tickets);
			slotControl.ticketTxt.text = StaticValue.tickets.ToString();
			// Both coroutines start together, and StopSlot runs alongside ActivateSlot.
			StartCoroutine(slotControl.ActivateSlot());
			StartCoroutine(slotControl.StopSlot());
			EventManager.sendEvent(AnalyticEvent.MINI_GAME_PLAYED);
		}
		else
		{
			Debug.Log("ticket is not available...");
			NotEnoughTikcetPopup.SetActive(true);
		}
	}

	public void closeMiniGameConfirmPopUp()
	{
		MiniGameConfirmPopUp.SetActive(false);
	}

	public void okMiniGameConfirmPopUp()
	{
		Debug.Log("okMiniGameConfirmPopUp...");
		MiniGameConfirmPopUp.SetActive(false);
		miniGameScreen.SetActive(true);
		showPopUpOnGameOverScreen = false;
	}

	public void MiniGameButton()
	{
		Debug.Log("mini game button..." + Application.loadedLevelName);
		Debug.Log("tickets : " + StaticValue.tickets);
		EventManager.sendEvent(AnalyticEvent.MINI_GAME_CLICKED);
		// A pending reward from the game-over screen means a confirm step first.
		// okMiniGameConfirmPopUp then opens the mini-game and gives up that reward.
		if (showPopUpOnGameOverScreen)
		{
			MiniGameConfirmPopUp.SetActive(true);
		}
		else
		{
			miniGameScreen.SetActive(true);
		}
	}

	public void MiniGameBackButton()
	{
		Debug.Log("mini game back button...");
		miniGameScreen.SetActive(false);
		ReviveConfirmPopup.SetActive(false);
		// A revive won in the slot is applied only when the player leaves the mini-game, and it
		// costs no diamonds.
		if (isSlotReviveBool)
		{
			ReviveFunction();
		}
	}

	public void AddTicketbutton()
	{
		StoreBuyTicketPopup.SetActive(true);
	}

	public void ReviveConfirmPopupCloseButton()
	{
		Debug.Log("ReviveConfirmPopupCloseButton...");
		ReviveConfirmPopup.SetActive(false);
	}

	public void closeMiniGameResultPopUp()
	{
		MiniGameResultPopUp.SetActive(false);
	}

	public void ReviveConfirmPopupOkButton()
	{
		Debug.Log("ReviveConfirmPopupOkButton...");
		ReviveConfirmPopup.SetActive(false);
		showPopUpOnGameOverScreen = false;
		// From reviveIndex 3 on every revive costs REVIVE_COST[3], the 300 the popup shows. The
		// cost is read and saved before reviveIndex is incremented, so index 0 charges
		// REVIVE_COST[0].
		int cost = StaticValue.REVIVE_COST[StaticValue.reviveIndex < 4 ? StaticValue.reviveIndex : 3];
		// With too few diamonds, nothing is charged and reviveIndex is unchanged, so the next
		// attempt is priced the same.
		if (StaticValue.diamonds >= cost)
		{
			StaticValue.diamonds -= cost;
			// The new balance is saved before ReviveFunction runs, so the charge sticks even if
			// the revive fails partway.
			PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
			// reviveIndex is incremented only after a successful charge, so each paid revive moves
			// the price one step along REVIVE_COST.
			StaticValue.reviveIndex++;
			ReviveFunction();
		}
		else
		{
			showNotEnoughtDiamondPopUp();
			ReviveConfirmPopup.SetActive(false);
		}
	}

	public void showNotEnoughtDiamondPopUp()
	{
		NotEnoughDiamondPopup.SetActive(true);
	}

	public void NotEnoughDiamondPopupCloseButton()
	{
		Debug.Log("NotEnoughDiamondPopupCloseButton...");
		NotEnoughDiamondPopup.SetActive(false);
	}

	public void BuyDiamondPopupOkButton()
	{
		Debug.Log("BuyDiamondPopupOkButton...");
		NotEnoughDiamondPopup.SetActive(false);
		StoreBuyDiamondPopup.SetActive(true);
	}

	public void NotEnoughTicketPopupCloseButton()
	{
		Debug.Log("NotEnoughTicketPopupCloseButton...");
		NotEnoughTikcetPopup.SetActive(false);
	}

	public void BuyTicketPopupOkButton()
	{
		Debug.Log("BuyTicketPopupOkButton...");
		NotEnoughTikcetPopup.SetActive(false);
		StoreBuyTicketPopup.SetActive(true);
	}
}
