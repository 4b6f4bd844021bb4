/*
 * Builds the main-menu scene in code. MainMenu starts a new scene, makes the services, the sound
 * objects and MenuControl, then adds the main screen and the settings, store, achievement, help,
 * credit, leaderboard, sharing and daily-bonus screens under MenuControl's object. Popup and Child
 * are shared with the gameplay GUI: Popup makes an inactive container with its buttons, and Child
 * later finds one of those buttons by name. StoreScreens, UpgradeBox, Achievements, Leaderboard
 * and Row build the larger screens and hand their parts to Store, AchievementControl and
 * LeaderBoardController by field. The powers table drives the store's icons, boxes and sprite
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The order sets each store icon's x and the order in which UpgradeBox runs. Each entry is a
	/// dictionary key in StoreScreens and part of object and sprite names, so entries must stay
	/// unique, non-empty and equal to the keys looked up there.
	/// </summary>
	static readonly string[] powers = { "heart", "redbull", "firefly", "shield", "cat", "frog", "apple", "superlucy" };

	/// <summary>The main menu: MenuControl with its screens and buttons, the store, achievements, help,
	/// credits, leaderboards, sharing, daily bonus and the services kept across scenes.</summary>
	static void MainMenu()
	{
		// The returned camera is not kept; everything here hangs off MenuControl or the scene
		// root.
		Kit.NewScene();
		Services();
		// The button-sound and menu-music objects each get an AudioSource before their control
		// component.
		Kit.Obj("ButtonSound").Add<AudioSource>().gameObject.Add<soundControl>();
		Kit.Obj("MenuMusic").Add<AudioSource>().gameObject.Add<musicControl>();

		GameObject menu = Kit.Obj("MenuControl");
		Transform m = menu.transform;
		MenuControl mc = menu.Add<MenuControl>();
		mc.redPlateSprite = Kit.Sprite("redPlate");
		// MenuControl gets the red plate sprite and five share-screen sprites directly.
		mc.shareScreenList = Kit.Sprites("shareScreen", 5).ToList();

		// Main menu
		GameObject main = Kit.Obj("mainMenuScreen", m);
		mc.mainMenuScreen = main;
		// Each main button goes straight on the main screen, and none of them is kept in a field.
		foreach (string b in new[] { "MainMenuSettingButton", "MainMenuAchievementButton", "MainMenuAddButton", "StoreButton", "PlayButton",
			"CreditsButton", "HelpButton", "LeaderboardButton", "FacebookButton", "TwitterButton" })
			Kit.Button(b, main.transform);
		mc.diamondsTxt = Kit.Text("diamondsTxt", main.transform, 2, -7);
		// The score box starts inactive at (-2, -7), opposite the diamonds text at (2, -7).
		mc.scoreBoxObj = Kit.Obj("scoreBox", main.transform, -2, -7, 0, false);
		mc.highscoreTxt = Kit.Text("highscoreTxt", mc.scoreBoxObj.transform);

		// Settings
		GameObject settings = Popup("settingScreen", m, "soundOnButton", "soundOffButton", "musicOnButton", "musicOffButton", "settingCloseButton", "moreGameButton");
		mc.settingScreen = settings;
		// These four lookups depend on the names just given to Popup; a mismatch makes Child
		// throw.
		mc.soundOnButtonObj = Child(settings, "soundOnButton");
		mc.soundOffButtonObj = Child(settings, "soundOffButton");
		mc.musicOnButtonObj = Child(settings, "musicOnButton");
		mc.musicOffButtonObj = Child(settings, "musicOffButton");
		// Only the sound icon sets isSoundButton. The music icon leaves it at its default and
		// differs only in its sprites.
		Kit.Obj("SoundIcon", settings.transform).Add<SpriteRenderer>().gameObject.Add<checkSoundButton>(c => { c.isSoundButton = true; c.normalTex = Kit.Sprite("soundOn"); c.pressTex = Kit.Sprite("soundOff"); });
		Kit.Obj("MusicIcon", settings.transform).Add<SpriteRenderer>().gameObject.Add<checkSoundButton>(c => { c.normalTex = Kit.Sprite("musicOn"); c.pressTex = Kit.Sprite("musicOff"); });
		// The more-games screen is a sibling of settings under MenuControl, not inside it.
		mc.moreGameScreen = Popup("moreGameScreen", m, "downloadSmashEmUp", "downloadGlowHockeyUltimate", "downloadLucyStrikes");

		StoreScreens(mc, m);
		Achievements(mc, m);

		// Help and credits
		mc.helpScreen = Popup("helpScreen", m, "HelpBackButton");
		GameObject pages = Kit.Obj("HelpPages", mc.helpScreen.transform, 0, 0, -2);
		pages.Add<dragHelpPanel>();
		// Three help pages 3 apart, at x -3, 0 and 3, each with a 2.5 square collider, under the
		// dragHelpPanel object.
		for (int i = 0; i < 3; i++) Kit.Obj("TutPage", pages.transform, i * 3 - 3, 0).Box(2.5f, 2.5f);
		mc.creditScreen = Popup("creditScreen", m, "CreditBackButton");
		// The credits text starts 10 below the credit screen's centre and carries creditControl.
		Kit.Text("creditsText", mc.creditScreen.transform, 0, -10, "Credits").gameObject.Add<creditControl>();

		Leaderboard(mc, m);

		// Popups
		mc.diamondRewardPopup = Popup("diamondRewardPopup", m, "DiamondRewardPopupCloseButton");
		mc.ticketRewardPopup = Popup("ticketRewardPopup", m, "TicketRewardPopupCloseButton");
		mc.facebookLoginPopup = Popup("facebookLoginPopup", m, "facebookLoginPopupOkButton", "facebookLoginPopupCloseButton");
		mc.PurchaseDiamondConfirmPopup = Popup("PurchaseDiamondConfirmPopup", m, "purchaseDiamondConfirmPopupOkButton", "purchaseDiamondConfirmPopupCloseButton");
		// These are the same two unnamed texts as on the in-run confirm popup.
		Kit.Text("ticketCntTxt", mc.PurchaseDiamondConfirmPopup.transform);
		Kit.Text("ticketCntTxtShadow", mc.PurchaseDiamondConfirmPopup.transform);
		// The comic page is a plain inactive object rather than a Popup, so it has no buttons.
		mc.comicPageScreen = Kit.Obj("comicPageScreen", m, 0, 0, 0, false);
		mc.ExitGamePopup = Popup("ExitGamePopup", m, "ExitGamePopupOkButton", "ExitGamePopupCloseButton");
		mc.notEnoughDiamond = Popup("notEnoughDiamond", m, "closeNotEnoughDiamondPopUp", "notEnoughDiamondBuyButton");

		// Sharing
		mc.FacebookSharePopup = Popup("FacebookSharePopup", m, "ShareButton", "facebookShareBackButton");
		mc.facebookShareTxt = Kit.Text("facebookShareTxt", mc.FacebookSharePopup.transform);
		mc.facebookShareScreen = Kit.Obj("facebookShareScreen", mc.FacebookSharePopup.transform, 0, -2).Add<SpriteRenderer>();
		mc.TwitterSharePopup = Popup("TwitterSharePopup", m, "TwitterShareButton");
		// This back button is added on its own so that Kit.Button gets the other share popup's
		// back-button name as a second argument.
		Kit.Button("TwitterShareBackButton", mc.TwitterSharePopup.transform, "facebookShareBackButton");
		mc.twitterShareTxt = Kit.Text("twitterShareTxt", mc.TwitterSharePopup.transform);
		mc.twitterShareScreen = Kit.Obj("twitterShareScreen", mc.TwitterSharePopup.transform, 0, -2).Add<SpriteRenderer>();
		mc.ShareSuccessPopup = Popup("ShareSuccessPopup", m, "ShareSuccessPopupOkButton");
		// Each share control gets the SpriteRenderer of its own share screen.
		Kit.Obj("facebookControl").Add<facebookControl>(f => f.sprite = mc.facebookShareScreen);
		Kit.Obj("twitterControl").Add<twitterControl>(t => t.sprite = mc.twitterShareScreen);

		// Daily bonus
		mc.dailyBonusScreen = Popup("dailyBonusScreen", m, "DailyBonusCollect");
		SpriteRenderer day = Kit.Obj("daySprite", mc.dailyBonusScreen.transform).Add<SpriteRenderer>();
		// Seven day sprites, indices 0 to 6; DailyBonusControl gets indices 1 to 6 as day1 to
		// day6.
		Sprite[] days = Kit.Sprites("day", 7);
		Kit.Obj("DailyBonusControl").Add<DailyBonusControl>(d =>
		{
			d.daySprite = day; d.day1 = days[1]; d.day2 = days[2]; d.day3 = days[3]; d.day4 = days[4]; d.day5 = days[5]; d.day6 = days[6];
		});
	}

	/// <summary>The services and singletons of the main menu (those kept across scenes among them).</summary>
	static void Services()
	{
		// Each service gets its own root-level object, and GameStoreRegistrationWebService is set
		// with isFree true.
		Kit.Obj("EventManager").Add<EventManager>();
		Kit.Obj("GameStoreRegistrationWebService").Add<GameStoreRegistrationWebService>(g => g.isFree = true);
		Kit.Obj("PushNotification").Add<PushNotification>();
		Kit.Obj("QuamenexManager").Add<QuamenexManager>();
		Kit.Obj("DemoFaceBook").Add<DemoFaceBook>();
		Kit.Obj("InAppControl").Add<InAppControl>();
		Kit.Obj("UnityADManager").Add<UnityADManager>();
	}

	/// <summary>An inactive screen or popup with its buttons (each calls the method of its name).</summary>
	static GameObject Popup(string name, Transform parent, params string[] buttons)
	{
		// Every popup is inactive at its parent's origin, and its buttons are added in the order
		// given.
		GameObject go = Kit.Obj(name, parent, 0, 0, 0, false);
		foreach (string b in buttons) Kit.Button(b, go.transform);
		return go;
	}

	/// <summary>
	/// FindChild searches direct children only. For a name that is not there it yields null, and
	/// .gameObject then throws a NullReferenceException.
	/// </summary>
	static GameObject Child(GameObject parent, string name) { return parent.transform.FindChild(name).gameObject; }

	static void StoreScreens(MenuControl mc, Transform m)
	{
		// The store screen has the same button set as the in-run StoreScreen.
		mc.storeScreen = Popup("storeScreen", m, "StoreBackButton", "StoreDiamondButton", "StoreTicketButton", "UpgradeTabButton", "myLucyButton");
		Transform store = mc.storeScreen.transform;
		GameObject upgrade = Kit.Obj("upgradeScreen", store, 0, 0, 0, false);
		// Store's object hangs off MenuControl, not off the store screen, while its upgrade and
		// my-Lucy screens are inside the store screen and start inactive.
		Store s = Kit.Obj("Store", m).Add<Store>();
		s.upgradeScreen = upgrade;
		s.myLucyScreen = Kit.Obj("myLucyScreen", store, 0, 0, 0, false);
		s.amountTxt = Kit.Text("amountTxt", store, 3, 7);
		s.powerIcon = Kit.Obj("powerIcon", upgrade.transform, -2, 1).Add<SpriteRenderer>();
		s.powerText = Kit.Obj("powerText", upgrade.transform, 2, 1).Add<SpriteRenderer>();
		s.active1 = Kit.Sprite("active1"); s.active2 = Kit.Sprite("active2"); s.active3 = Kit.Sprite("active3"); s.active4 = Kit.Sprite("active4");

		// The strip of power-up icons: dragged sideways, a release on an icon selects it.
		GameObject items = Kit.Obj("StoreItems", upgrade.transform, 0, -1, -6);
		// The strip's collider is 20 by 1.5, which spans the icons' row, and dragStorePanel gets
		// leftMax -6.
		items.Box(20, 1.5f);
		items.Add<dragStorePanel>(d => d.leftMax = -6);
		var icons = new Dictionary<string, GameObject>();
		for (int i = 0; i < powers.Length; i++)
		{
			// Icon i sits at -3.5 + 2i, so heart is at -3.5 and superlucy, with i = 7, at 10.5.
			// The name is Title of the power plus Icon, such as FireflyIcon, and the tag is
			// storeIcon.
			GameObject icon = Kit.Obj(Title(powers[i]) + "Icon", items.transform, -3.5f + i * 2, 0, 1, true, "storeIcon");
			icon.Image(powers[i] + "Icon", 1.5f, 1.5f);
			icon.Box(1.5f, 1.5f);
			icon.Add<Animator>();
			SpriteRenderer rope = Kit.Obj("rope", icon.transform).Image("rope");
			// Each icon keeps its own rope renderer and its own sprite, with limits -6 and 6.
			icon.Add<updradeButtonControl>(u => { u.ropeBox = rope; u.icon = icon.GetComponent<SpriteRenderer>(); u.leftLimit = -6; u.rightLimit = 6; });
			icons[powers[i]] = icon;
		}
		// These are lookups by power name, and a key missing from powers throws
		// KeyNotFoundException.
		s.heartIcon = icons["heart"]; s.redbullIcon = icons["redbull"]; s.fireflyIcon = icons["firefly"]; s.shieldIcon = icons["shield"];
		s.catIcon = icons["cat"]; s.frogIcon = icons["frog"]; s.appleIcon = icons["apple"]; s.superLucyIcon = icons["superlucy"];

		// ToDictionary calls UpgradeBox once per power, in powers order, and throws on a duplicate
		// power.
		var boxes = powers.ToDictionary(p => p, p => UpgradeBox(p, upgrade.transform));
		s.heartBox = boxes["heart"]; s.redbullBox = boxes["redbull"]; s.fireFlyBox = boxes["firefly"]; s.shieldBox = boxes["shield"];
		s.catBox = boxes["cat"]; s.frogBox = boxes["frog"]; s.appleBox = boxes["apple"]; s.superLucyBox = boxes["superlucy"];

		s.heartPower = Kit.Sprite("heartPower"); s.redbullPower = Kit.Sprite("redbullPower"); s.catPower = Kit.Sprite("catPower"); s.frogPower = Kit.Sprite("frogPower");
		s.fireflyPower = Kit.Sprite("fireflyPower"); s.applePower = Kit.Sprite("applePower"); s.superlucyPower = Kit.Sprite("superlucyPower"); s.shieldPower = Kit.Sprite("shieldPower");
		s.heartText = Kit.Sprite("heartText"); s.redbullText = Kit.Sprite("redbullText"); s.catText = Kit.Sprite("catText"); s.frogText = Kit.Sprite("frogText");
		s.fireflyText = Kit.Sprite("fireflyText"); s.appleText = Kit.Sprite("appleText"); s.superlucyText = Kit.Sprite("superlucyText"); s.shieldText = Kit.Sprite("shieldText");
		s.activeHeart = Kit.Sprite("activeHeart"); s.activeRedbull = Kit.Sprite("activeRedbull"); s.activeFirefly = Kit.Sprite("activeFirefly"); s.activeShield = Kit.Sprite("activeShield");
		s.activeCat = Kit.Sprite("activeCat"); s.activeFrog = Kit.Sprite("activeFrog"); s.activeApple = Kit.Sprite("activeApple"); s.activeSuperLucy = Kit.Sprite("activeSuperLucy");

		// The upgrade confirm popup sits under the store screen, while the buy popups and screens
		// below sit under MenuControl.
		s.upgradeConfirmPopUp = Popup("upgradeConfirmPopUp", store, "upgradeConfirmPopupOkButton", "upgradeConfirmPopupCloseButton");
		s.upgradePopupIcon = Kit.Obj("upgradePopupIcon", s.upgradeConfirmPopUp.transform).Add<SpriteRenderer>();
		s.upgradePopupText = Kit.Text("upgradePopupText", s.upgradeConfirmPopUp.transform);
		s.upgradePopupShadowText = Kit.Text("upgradePopupShadowText", s.upgradeConfirmPopUp.transform);

		s.buyDiamondPopup = Popup("buyDiamondPopup", m, "BuyDiamondButton", "FreeDiamondButton", "storeBuyDiaPopupCloseButton");
		s.buyTicketPopup = Popup("buyTicketPopup", m, "storeBuyTicketButton", "storeFreeTicketButton", "storeBuyTicketPopupCloseButton");
		s.buyDiamondScreen = Popup("buyDiamondScreen", m, "buyDiamond199", "buyDiamond299", "buyDiamond399", "buyDiamond799", "buyDiamond1199", "buyDiamond2199",
			"bdsFreeDiamondButton", "BuyDiamondScreenBackButton");
		s.buyTicketScreen = Popup("buyTicketScreen", m, "buyTicket099", "buyTicket199", "buyTicket299", "buyTicket399", "buyTicket499", "buyTicket599", "btsFreeTicketButton");
		// As in the in-run GUI, the ticket screen's back button is added on its own, with the
		// diamond back button's name as second argument.
		Kit.Button("BuyTicketScreenBackButton", s.buyTicketScreen.transform, "BuyDiamondScreenBackButton");
		s.storeGetFreeDiamondPopup = Popup("storeGetFreeDiamondPopup", m, "playVideoFreeDiamondButton", "offerFreeDiamondButton", "storeGetFreeCloseButton");
		s.storeFreeTicketPopup = Popup("storeFreeTicketPopup", m, "storeFreeTicketPopupOkButton", "storeFreeTicketPopupCloseButton");
	}

	/// <summary>
	/// Upper-cases the first character, so "superlucy" gives "Superlucy". An empty string throws at
	/// s[0].
	/// </summary>
	static string Title(string s) { return char.ToUpper(s[0]) + s.Substring(1); }

	/// <summary>A power-up's box: Box1..Box4, locks on 2..4, UpgradeButton1..4 and the slot icons and numbers.</summary>
	static GameObject UpgradeBox(string power, Transform parent)
	{
		// The box starts inactive 4 below the upgrade screen's centre and is named after the power
		// plus Box.
		GameObject box = Kit.Obj(power + "Box", parent, 0, -4, 0, false);
		// Shield has three slots, and every other power has four.
		int slots = power == "shield" ? 3 : 4;
		for (int i = 1; i <= 4; i++)
		{
			// Slot i sits at x -3 + 1.2i, which gives -1.8, -0.6, 0.6 and 1.8.
			GameObject b = Kit.Obj("Box" + i, box.transform, -3 + i * 1.2f, 0);
			// Slots 2 to 4 get a lock, and all four get an UpgradeButton.
			if (i > 1) Kit.Obj("Lock_Icon", b.transform).Image("Lock_Icon");
			Kit.Button("UpgradeButton" + i, b.transform);
			// A slot past the slot count gets its lock and button but no icon or number; only
			// shield's Box4 is such a slot.
			if (i > slots) continue;
			// The icon uses the disabled sprite of the power, such as disableheart, and the number
			// uses the sprite for the slot's index.
			Kit.Obj(power + i + "Icon", b.transform, 0, 0.5f).Image("disable" + power);
			Kit.Obj(power + "Number" + i, b.transform, 0, -0.5f).Image("number" + i);
		}
		return box;
	}

	static void Achievements(MenuControl mc, Transform m)
	{
		mc.achievementScreen = Popup("achievementScreen", m, "achievementBackButton");
		mc.achievementPopup = Popup("achievementPopup", m, "CloseAchievementPopup");
		Transform p = mc.achievementPopup.transform;
		// AchievementControl hangs off MenuControl. It gets the popup itself and twelve sprites
		// each of title icons, names and icons.
		AchievementControl ac = Kit.Obj("AchievementControl", m).Add<AchievementControl>();
		ac.achievementPopupScreen = mc.achievementPopup;
		ac.achTitleIcon = Kit.Sprites("achTitleIcon", 12); ac.achName = Kit.Sprites("achName", 12); ac.achIcon = Kit.Sprites("achIcon", 12);
		ac.titleIcon = Kit.Obj("titleIcon", p).Add<SpriteRenderer>(); ac.titleName = Kit.Obj("titleName", p).Add<SpriteRenderer>();
		ac.icon1 = Kit.Obj("icon1", p).Add<SpriteRenderer>(); ac.icon2 = Kit.Obj("icon2", p).Add<SpriteRenderer>();
		ac.icon3 = Kit.Obj("icon3", p).Add<SpriteRenderer>(); ac.icon4 = Kit.Obj("icon4", p).Add<SpriteRenderer>();
		ac.heading1 = Kit.Text("heading1", p); ac.heading2 = Kit.Text("heading2", p); ac.heading3 = Kit.Text("heading3", p); ac.heading4 = Kit.Text("heading4", p);
		ac.percent1 = Kit.Text("percent1", p); ac.percent2 = Kit.Text("percent2", p); ac.percent3 = Kit.Text("percent3", p); ac.percent4 = Kit.Text("percent4", p);
		ac.progressBar1 = Kit.Obj("progressBar1", p).transform; ac.progressBar2 = Kit.Obj("progressBar2", p).transform;
		ac.progressBar3 = Kit.Obj("progressBar3", p).transform; ac.progressBar4 = Kit.Obj("progressBar4", p).transform;
		// The four checkmarks start inactive; the icons, headings, percents, bars and checkmarks
		// are matched by their number 1 to 4.
		ac.checkmark1 = Kit.Obj("checkmark1", p, 0, 0, 0, false); ac.checkmark2 = Kit.Obj("checkmark2", p, 0, 0, 0, false);
		ac.checkmark3 = Kit.Obj("checkmark3", p, 0, 0, 0, false); ac.checkmark4 = Kit.Obj("checkmark4", p, 0, 0, 0, false);

		// The strip of twelve icons, 2.5 apart; each icon's AchieveCol gives the strip x that centres it.
		// The icon entering the collider at the view's centre (behind the icons) becomes the active one.
		GameObject centre = Kit.Obj("achievementCenterCol", mc.achievementScreen.transform, 0, -2, -1.5f);
		// The centre collider has a kinematic Rigidbody, so it can report the icons that move past
		// it while it stays in place.
		centre.Box(0.5f, 0.5f);
		centre.Add<Rigidbody>(r => r.isKinematic = true);
		GameObject strip = Kit.Obj("AchievementStrip", mc.achievementScreen.transform, 0, -2, -2);
		// dragAchievementPanel gets AchievementControl, and the loop sets its active icon to icon
		// 1.
		dragAchievementPanel drag = strip.Add<dragAchievementPanel>(d => d.ac = ac);
		for (int i = 1; i <= 12; i++)
		{
			// Icon i sits at x (i - 1) × 2.5, named by its number and tagged achievementIcons, so
			// icon 1 is at 0 and icon 12 at 27.5.
			GameObject icon = Kit.Obj(i.ToString(), strip.transform, (i - 1) * 2.5f, 0, 0, true, "achievementIcons");
			icon.Image("achievement" + i, 2, 2);
			icon.Box(2, 2);
			// Icon 5 sits at x 10, so its offset is -10, the strip x that brings it to 0 under the
			// centre collider.
			icon.Add<AchieveCol>(a => a.offsetX = -(i - 1) * 2.5f);
			if (i == 1) drag.activeAchievement = icon;
		}
	}

	static void Leaderboard(MenuControl mc, Transform m)
	{
		mc.leaderboardScreen = Popup("leaderboardScreen", m, "LeaderboardBackButton");
		Transform lb = mc.leaderboardScreen.transform;
		// The controller is a root-level object that carries both GetHighscore and
		// LeaderBoardController.
		GameObject controller = Kit.Obj("LeaderBoardController");
		controller.Add<GetHighscore>();
		LeaderBoardController lbc = controller.Add<LeaderBoardController>();
		GameObject globalList = Kit.Obj("globalLBList", lb, 0, -3, 2);
		// Both lists start at the same place, 3 below the centre at z 2, and each has an 8 by 8
		// drag collider; leaderboardSwitch gets both lists and their backgrounds.
		GameObject localList = Kit.Obj("localLBList", lb, 0, -3, 2);
		globalList.Box(8, 8); localList.Box(8, 8);
		// A separate camera sits 10 in front of the screen with size 8.9, and both lists' drag
		// panels get it.
		Camera lbCam = Kit.Obj("LeaderboardCamera", lb, 0, 0, -10).Add<Camera>(c => c.orthographicSize = 8.9f);
		globalList.Add<dragLBPanel>(d => d.lbCam = lbCam);
		localList.Add<dragLBPanel>(d => d.lbCam = lbCam);
		// Twenty rows per list, and row i of each list is added at index i.
		for (int i = 0; i < 20; i++)
		{
			lbc.globalListObj.Add(Row("globalRow" + i, globalList.transform, i));
			lbc.friendListObj.Add(Row("friendRow" + i, localList.transform, i));
		}
		GameObject globalBg = Kit.Obj("globalBg", lb), localBg = Kit.Obj("localBg", lb);
		Kit.Tappable("globalButt", lb);
		Kit.Tappable("localButt", lb);
		Kit.Obj("leaderboardSwitch", lb).Add<leaderboardSwitch>(s =>
		{
			s.globalListObj = globalList; s.localListObj = localList; s.globalBgObj = globalBg; s.localBgObj = localBg;
		});
	}

	static Transform Row(string name, Transform list, int i)
	{
		// Row i sits at y 3 - 0.7i, so row 0 is at 3 and row 19 at 3 - 13.3 = -10.3.
		GameObject row = Kit.Obj(name, list, 0, 3 - i * 0.7f);
		row.Image("plate", 6, 0.6f);
		// The number, name and score texts sit at x -2.5, 0 and 2.5 on a 6 by 0.6 plate.
		Kit.Text("no", row.transform, -2.5f);
		Kit.Text("name", row.transform, 0);
		Kit.Text("score", row.transform, 2.5f);
		return row.transform;
	}
}
