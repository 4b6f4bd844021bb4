/*
 * Builds the in-run GUI under a GUIControl object that rides on the camera at z 10, and hands its
 * pieces to GUIControl, GameManager, HUDControl and the mini-game components by field. Gui makes
 * the HUD and the popups itself, then calls GameOverContent and MiniGames, and builds the store
 * screen last. The popups come from Popup, and Child looks their buttons up by name only after
 * Popup has made them. GameOverContent reads the gameOverContent table for where each object
 * starts and gives each one a target to slide to. MiniGames builds the slot machine and the card
 * deal on the mini-game screen.
 */
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Where DisableGameOverContent puts the game-over objects back (local to the GUI).</summary>
	static readonly (string name, float x, float y, float z)[] gameOverContent =
	{
		("Chair", 1f, -21.61f, -16f), ("Table_Gramo", -11f, -7.65f, -16f), ("Cupboard", 9f, -6f, -15f), ("Cat_Poster", -10f, 0f, -16f),
		("Shark_poster", 1042f, 1f, -14f), ("GameOver_Title", 0f, 0.468f, -1f), ("ScoreBox", 0f, 0.918f, -1f), ("DiamondBox", -0.01f, 0.81f, -1f),
		("Hi-ScoreBox", 0.007f, 0.809f, -1f), ("HomeButton", -0.75f, -0.071f, 1f), ("ButtonBG", 0.42f, 0.25f, -1f),
		("RestartButton", -10.67f, 4.04f, 0f), ("MiniGameButton", 10.67f, 4.04f, 0f), ("ReviveButton", 0f, -2.85f, -1f),
	};

	/// <summary>GUIControl with the HUD, pause screen, popups, game-over content, mini games and store.</summary>
	static void Gui(GameManager gm, Transform cam, GameObject bottomCol, GameObject lucy)
	{
		GameObject guiObj = Kit.Obj("GUIControl", cam, 0, 0, 10);
		Transform gui = guiObj.transform;
		GUIControl gc = guiObj.Add<GUIControl>();
		gm.bottomColObj = bottomCol;
		// The LucyPlayer child that Lucy creates is found by name. FindChild gives null if it is
		// missing, and .gameObject then throws.
		gm.lucyPlayerObj = lucy.transform.FindChild("LucyPlayer").gameObject;

		// HUD, scaled as HUDControl and GUIControl scale it.
		float width = 2 * Camera.main.orthographicSize / Screen.height * Screen.width;
		GameObject hud = Kit.Obj("HUD", gui);
		// The top bar sits 8 above the GUI centre and the bottom bar 8 below it.
		GameObject top = Kit.Obj("GameTopHUD", hud.transform, 0, 8), bottom = Kit.Obj("GameBottomHUD", hud.transform, 0, -8);
		// width is the view's world width: twice the orthographic size gives its height, and the
		// screen's aspect turns that into width. For size 10 on a 1080 by 1920 screen, 2 × 10 /
		// 1920 × 1080 = 11.25, and both bars are scaled by that on x and y.
		top.transform.localScale = bottom.transform.localScale = new Vector3(width, width, 1);
		// GameManager and GUIControl hold the same two bar objects.
		gm.GameTopHUD = top; gm.GameBottonHUD = bottom; gc.topHUD = top.transform; gc.bottomHUD = bottom.transform;
		Kit.Button("PauseButton", top.transform);
		// The heart and fireflies buttons are tappable children of the bottom bar, which carries
		// HeartFireFlyButton.
		Kit.Tappable("HeartButton", bottom.transform);
		Kit.Tappable("FirefliesButton", bottom.transform);
		bottom.Add<HeartFireFlyButton>();
		// HUDControl gets the same bar transforms as GUIControl, plus the score, diamond and life
		// texts made on those bars.
		Kit.Obj("HUDControl", gui).Add<HUDControl>(h =>
		{
			h.scoreTxt = Kit.Text("ScoreTxt", top.transform); h.diamondTxt = Kit.Text("DiamondTxt", bottom.transform); h.lifeTxt = Kit.Text("LifeTxt", bottom.transform);
			h.topHUD = top.transform; h.bottomHUD = bottom.transform;
			h.highScoreEffect = Kit.Prefab("HighScoreEffect", g => { g.Image("highScore"); g.Add<highscoreEffectControl>(); });
		});
		gc.heartBox = Kit.Obj("heartBox", bottom.transform).transform;
		// Five empty hearts and five full hearts at x 0, 0.05, 0.1, 0.15 and 0.2 in the heart box,
		// so heart i and empty heart i share a position.
		gc.emptyHearts = Enumerable.Range(0, 5).Select(i => Kit.Obj("EmptyHeart" + i, gc.heartBox, i * 0.05f, 0)).ToArray();
		gc.hearts = Enumerable.Range(0, 5).Select(i => Kit.Obj("Heart" + i, gc.heartBox, i * 0.05f, 0)).ToArray();

		// Pause and popups
		gc.pauseScreen = Popup("pauseScreen", gui, "ResumeButton", "PauseSoundOnButton", "PauseSoundOffButton", "PauseMusicOnButton", "PauseMusicOffButton");
		// These four lookups need the buttons Popup just made under pauseScreen. A name that
		// differs from the Popup list makes Child throw.
		gc.PauseSoundOnButtonObj = Child(gc.pauseScreen, "PauseSoundOnButton"); gc.PauseSoundOffButtonObj = Child(gc.pauseScreen, "PauseSoundOffButton");
		gc.PauseMusicOnButtonObj = Child(gc.pauseScreen, "PauseMusicOnButton"); gc.PauseMusicOffButtonObj = Child(gc.pauseScreen, "PauseMusicOffButton");
		// The black backdrop starts inactive.
		gc.blackBG = Kit.Obj("blackBG", gui, 0, 0, 0, false);
		gc.NotEnoughtEmptySlotsPopUp = Popup("NotEnoughtEmptySlotsPopUp", gui, "NotEnoughEmptySlotsPopUpClose", "NotEnoughEmptySlotsPopUpUpgrade");
		gc.StoreBuyDiamondPopup = Popup("StoreBuyDiamondPopup", gui, "BuyDiamondButton", "FreeDiamondButton", "storeBuyDiaPopupCloseButton");
		gc.StoreGetFreeDiamondPopup = Popup("StoreGetFreeDiamondPopup", gui, "playVideoFreeDiamondButton", "offerFreeDiamondButton", "storeGetFreeCloseButton");
		gc.DiamondRewardPopup = Popup("DiamondRewardPopup", gui, "DiamondRewardPopupCloseButton");
		gc.BuyDiamondScreen = Popup("BuyDiamondScreen", gui, "buyDiamond199", "buyDiamond299", "buyDiamond399", "buyDiamond799", "buyDiamond1199", "buyDiamond2199",
			"bdsFreeDiamondButton", "BuyDiamondScreenBackButton");
		gc.PurchaseDiamondConfirmPopup = Popup("PurchaseDiamondConfirmPopup", gui, "purchaseDiamondConfirmPopupOkButton", "purchaseDiamondConfirmPopupCloseButton");
		// The confirm popup gets two extra texts, and no field is kept for them.
		Kit.Text("ticketCntTxt", gc.PurchaseDiamondConfirmPopup.transform);
		Kit.Text("ticketCntTxtShadow", gc.PurchaseDiamondConfirmPopup.transform);
		gc.StoreBuyTicketPopup = Popup("StoreBuyTicketPopup", gui, "storeBuyTicketButton", "storeFreeTicketButton", "storeBuyTicketPopupCloseButton");
		gc.StoreFreeTicketPopup = Popup("StoreFreeTicketPopup", gui, "storeFreeTicketPopupOkButton", "storeFreeTicketPopupCloseButton");
		gc.TicketRewardPopup = Popup("TicketRewardPopup", gui, "TicketRewardPopupCloseButton");
		gc.BuyTicketScreen = Popup("BuyTicketScreen", gui, "buyTicket099", "buyTicket199", "buyTicket299", "buyTicket399", "buyTicket499", "buyTicket599", "btsFreeTicketButton");
		// This back button is added on its own so that Kit.Button can get a second name, the
		// diamond screen's back button.
		Kit.Button("BuyTicketScreenBackButton", gc.BuyTicketScreen.transform, "BuyDiamondScreenBackButton");
		gc.ReviveConfirmPopup = Popup("ReviveConfirmPopup", gui, "ReviveConfirmPopupOkButton", "ReviveConfirmPopupCloseButton");
		Transform revive = gc.ReviveConfirmPopup.transform;
		// Each revive text has a shadow copy named after it with Shadow added.
		gc.reviveTxt = Kit.Text("reviveTxt", revive); gc.reviveTxtShadow = Kit.Text("reviveTxtShadow", revive);
		gc.reviveCostTxt = Kit.Text("reviveCostTxt", revive); gc.reviveCostTxtShadow = Kit.Text("reviveCostTxtShadow", revive);
		gc.NotEnoughDiamondPopup = Popup("NotEnoughDiamondPopup", gui, "NotEnoughDiamondPopupCloseButton", "BuyDiamondPopupOkButton");
		gc.NotEnoughTikcetPopup = Popup("NotEnoughTikcetPopup", gui, "NotEnoughTicketPopupCloseButton", "BuyTicketPopupOkButton");
		gc.MiniGameResultPopUp = Popup("MiniGameResultPopUp", gui, "closeMiniGameResultPopUp");
		gc.resultPopUpMessage = Kit.Text("resultPopUpMessage", gc.MiniGameResultPopUp.transform);
		gc.MiniGameConfirmPopUp = Popup("MiniGameConfirmPopUp", gui, "okMiniGameConfirmPopUp", "closeMiniGameConfirmPopUp");
		gc.confirmMiniGamePopUpText = Kit.Text("confirmMiniGamePopUpText", gc.MiniGameConfirmPopUp.transform);

		// The game-over content and the mini games go in before the store, all under the same GUI
		// root.
		GameOverContent(gm, gui);
		MiniGames(gc, gui);
		// The store has the same buttons as the menu's store. Its upgrade and my-Lucy screens
		// start inactive and go to GamePlayStoreUI together with the HUD.
		GameObject store = Popup("StoreScreen", gui, "StoreBackButton", "StoreDiamondButton", "StoreTicketButton", "UpgradeTabButton", "myLucyButton");
		GameObject upgrade = Kit.Obj("UpgradeScreen", store.transform, 0, 0, 0, false), myLucy = Kit.Obj("myLucyScreen", store.transform, 0, 0, 0, false);
		store.Add<GamePlayStoreUI>(s => { s.hud = hud; s.UpgradeScreen = upgrade; s.myLucyScreen = myLucy; });
		gc.StoreScreen = store;
	}

	/// <summary>The game-over objects, each sliding (moveButton) from where DisableGameOverContent puts it
	/// to its target; the buttons' targets are free cells of the button grid.</summary>
	static void GameOverContent(GameManager gm, Transform gui)
	{
		// One pass per table row; the tuple is deconstructed into the row's four fields.
		foreach (var (name, x, y, z) in gameOverContent)
		{
			// A name ending in Button makes a Kit.Button; any other name gets an image of the same
			// name.
			bool button = name.EndsWith("Button");
			GameObject go = button ? Kit.Button(name, gui) : Kit.Obj(name, gui);
			if (!button) go.Image(name);
			// Each object starts at the table's position, local to the GUI.
			go.transform.localPosition = new Vector3(x, y, z);
			// Non-button targets sit at local (0, 2, 1). Button targets are then moved, in world
			// space, to a cell from Kit.Cell, so RestartButton slides from (-10.67, 4.04, 0) to
			// whatever cell it gets.
			GameObject target = Kit.Obj(name + "Target", gui, 0, button ? 0 : 2, 1);
			if (button) target.transform.position = Kit.Cell();
			// moveButton starts disabled, so nothing slides until it is enabled.
			go.Add<moveButton>(m => { m.target = target.transform; m.enabled = false; });
		}
		Kit.Button("GetGameOverDiamondButton", gui);
		Kit.Button("GetGameOverTicketButton", gui);
		// The score, high-score and diamond texts are stacked at y 1, 0 and -1.
		gm.gameOverScoreTxt = Kit.Text("gameOverScoreTxt", gui, 0, 1);
		gm.gameOverHighscoreTxt = Kit.Text("gameOverHighscoreTxt", gui, 0, 0);
		gm.gameOverDiamondTxt = Kit.Text("gameOverDiamondTxt", gui, 0, -1);
		// Both Lucy pictures start inactive: the unconscious one 6 below the centre and the
		// falling one 14 above it, with fallingLucy speed 20.
		gm.lucyUnconciousObj = Kit.Obj("LucyUnconcious", gui, 0, -6, 0, false);
		gm.lucyUnconciousObj.Image("lucyUnconcious");
		gm.fallingLucyObj = Kit.Obj("FallingLucy", gui, 0, 14, 0, false);
		gm.fallingLucyObj.Image("fallingLucy");
		gm.fallingLucyObj.Add<fallingLucy>(f => f.speed = 20);
	}

	/// <summary>The slot machine (three reels, triggers, prizes) and the card deal, on the mini-game screen.</summary>
	static void MiniGames(GUIControl gc, Transform gui)
	{
		// The mini-game screen starts inactive, like every Popup.
		gc.miniGameScreen = Popup("miniGameScreen", gui, "SpinButton", "MiniGameBackButton", "AddTicketbutton");
		Transform screen = gc.miniGameScreen.transform;
		GameObject machine = Kit.Obj("SlotMachine", screen, 0, -2);
		SlotControl slot = machine.Add<SlotControl>();
		// The win columns at x -2, 0 and 2 line up with the reels and triggers, which are placed
		// at (c - 2) × 2.
		slot.winCol1 = Kit.Obj("winCol1", machine.transform, -2, 0).transform;
		slot.winCol2 = Kit.Obj("winCol2", machine.transform, 0, 0).transform;
		slot.winCol3 = Kit.Obj("winCol3", machine.transform, 2, 0).transform;
		// The prize prefabs use the reel symbols' names, and slotCtrl later gets the same
		// references.
		GameObject Prize(string name) => Kit.Prefab(name, g => g.Image(name));
		slot.firefly300 = Prize("firefly300"); slot.firefly500 = Prize("firefly500"); slot.firefly800 = Prize("firefly800");
		slot.heart1 = Prize("heart1"); slot.heart2 = Prize("heart2"); slot.heart3 = Prize("heart3");
		slot.revive = Prize("revive"); slot.ticket = Prize("ticket");
		slot.winTxt = Kit.Text("winTxt", screen, 0, 2);
		slot.ticketTxt = Kit.Text("ticketTxt", screen, 3, 2);
		// The order of this array sets each symbol's height on its reel.
		string[] symbols = { "firefly300", "firefly500", "firefly800", "heart1", "heart2", "heart3", "revive", "ticket" };
		for (int c = 1; c <= 3; c++)
		{
			// Reel c sits at (c - 2) × 2, which gives -2, 0 and 2.
			GameObject reel = Kit.Obj("reel" + c, machine.transform, (c - 2) * 2, 0);
			for (int i = 0; i < symbols.Length; i++)
			{
				// Symbol i sits 6 - 1.5i above the reel centre: firefly300 at 6, and ticket, with
				// i = 7, at 6 - 10.5 = -4.5. Names join c, the column and the symbol, so one is
				// c2heart1.
				GameObject symbol = Kit.Obj("c" + c + symbols[i], reel.transform, 0, 6 - i * 1.5f);
				symbol.Image(symbols[i]); symbol.Box(1, 1);
				symbol.Add<slotMove>();
				(c == 1 ? slot.col1sList : c == 2 ? slot.col2sList : slot.col3sList).Add(symbol);
			}
			// Each reel has a thin 1 by 0.2 trigger at its centre with a kinematic Rigidbody.
			// Exactly one of isColum1..3 is true, naming its column.
			GameObject trigger = Kit.Obj("collider" + c, machine.transform, (c - 2) * 2, 0);
			trigger.Box(1, 0.2f);
			trigger.Add<Rigidbody>(r => r.isKinematic = true);
			trigger.Add<slotTrigger>(t => { t.isColum1 = c == 1; t.isColum2 = c == 2; t.isColum3 = c == 3; });
		}
		// Only the first symbol of reel 1 gets reposition, with colum1Bool set.
		slot.col1sList[0].Add<reposition>(r => r.colum1Bool = true);
		Kit.Obj("slotCtrl", screen).Add<slotCtrl>(s =>
		{
			s.winCol1 = slot.winCol1; s.winCol2 = slot.winCol2; s.winCol3 = slot.winCol3; s.firefly300 = slot.firefly300; s.firefly500 = slot.firefly500;
			s.firefly800 = slot.firefly800; s.heart1 = slot.heart1; s.heart2 = slot.heart2; s.heart3 = slot.heart3; s.revive = slot.revive; s.ticket = slot.ticket;
		});

		// The card screen sits 6 below the mini-game screen's centre.
		GameObject cards = Kit.Obj("CardScreen", screen, 0, -6);
		miniGameControl deal = cards.Add<miniGameControl>(d =>
		{
			d.fireflyList = Kit.Sprites("cardFirefly", 5).ToList(); d.heartList = Kit.Sprites("cardHeart", 5).ToList();
			d.ticketList = Kit.Sprites("cardTicket", 3).ToList(); d.reviveSprite = Kit.Sprite("cardRevive"); d.jokerSprite = Kit.Sprite("cardJoker");
		});
		for (int i = 0; i < 12; i++)
		{
			// Twelve cards in two rows of six: x = i % 6 - 2.5, and the row is i / 6 by integer
			// division. Card 7 is at x 1 - 2.5 = -1.5, y 1, while cards 0 to 5 are at y 0.
			GameObject card = Kit.Obj("Card" + i, cards.transform, (i % 6) - 2.5f, i / 6);
			card.Add<SpriteRenderer>(); card.Add<cardInfo>();
			// A card's position in cardObjList is its index i.
			deal.cardObjList.Add(card);
		}
	}
}
