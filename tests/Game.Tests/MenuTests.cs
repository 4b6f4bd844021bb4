/*
 * Drives the main menu scene through taps, key commands and engine steps, then checks stored
 * preferences, static game values and visible objects. Each test starts from
 * World.Load("MainMenu"), so it sees the first-launch defaults unless it changes PlayerPrefs and
 * StaticValue itself. Those defaults are 100 diamonds, one ticket, and sound and music on. Text
 * and Active find objects by name, so renaming a scene object breaks these tests. The tests cover
 * first launch, settings, the upgrade store, achievements, help and credits, more games and the
 * Escape key.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reads the TextMesh of a named object; an object without a TextMesh fails with a null
	/// reference.
	/// </summary>
	static string Text(string name) { return World.Obj(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// Uses activeInHierarchy, so an object counts as hidden when any of its parents is inactive.
	/// </summary>
	static bool Active(string name) { return World.Obj(name).activeInHierarchy; }

	[Fact]
	public void FirstLaunchStoresTheStartingDataAndASecondVisitKeepsIt()
	{
		World.Load("MainMenu");
		// First launch stores the starting counts: 100 diamonds, one ticket and heart upgrade
		// level 0.
		Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal(1, PlayerPrefs.GetInt("tickets"));
		Assert.True(StaticValue.isSoundOn() && StaticValue.isMusicOn());
		Assert.Equal(0, PlayerPrefs.GetInt("upgradeHeart"));
		Assert.Equal("100", Text("diamondsTxt"));
		// With no high score yet, the high-score label stays hidden.
		Assert.False(Active("highscoreTxt"));

		// A second visit must keep edited values: 250 diamonds and a high score of 40 are expected
		// on screen instead of the starting 100.
		PlayerPrefs.SetInt("diamonds", 250);
		StaticValue.setHighScore(40);
		EngineHost.LoadScene("MainMenu");
		// One step lets the reloaded scene run its start-up before the labels are read.
		EngineHost.Step();
		Assert.Equal("250", Text("diamondsTxt"));
		Assert.Equal("40", Text("highscoreTxt"));
		Assert.True(Active("highscoreTxt"));
	}

	[Fact]
	public void SettingsStoreTheChoiceSwapTheIconsAndSetTheVolumes()
	{
		World.Load("MainMenu");
		// Sound and music start on, so the settings panel shows the Off buttons.
		Commands.Tap("MainMenuSettingButton");
		Assert.True(Active("soundOffButton") && !Active("soundOnButton"));
		Commands.Tap("soundOffButton");
		Commands.Tap("musicOffButton");
		// After both Off taps, 0 is stored for each, the icons swap to On, and both audio sources
		// drop to volume 0.
		EngineHost.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(Active("soundOnButton") && !Active("soundOffButton"));
		Assert.Equal(0f, World.Obj("ButtonSound").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, World.Obj("MenuMusic").GetComponent<AudioSource>().volume);
		// Turning music back on restores MenuMusic to volume 1.
		Commands.Tap("musicOnButton");
		EngineHost.Step();
		Assert.Equal(1f, World.Obj("MenuMusic").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void AnUpgradeWithoutEnoughDiamondsSpendsNothing()
	{
		World.Load("MainMenu");
		Commands.Tap("StoreButton");
		Commands.Tap("RedbullIcon");
		// Choosing the RedbullIcon tab swaps the power icon, shows only redbullBox and leaves the
		// rope animation off.
		Assert.Equal("redbullPower", World.Obj("powerIcon").GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Active("redbullBox") && !Active("heartBox"));
		Assert.False(World.Obj("RedbullIcon").GetComponent<Animator>().GetBool("ropeInBool"));
		// With the starting 100 diamonds the level-1 upgrade is out of reach (the paid test below
		// spends 500), so the not-enough popup opens instead of the confirm and nothing is
		// deducted.
		Commands.Tap("UpgradeButton1");
		Assert.True(Active("notEnoughDiamond"));
		Assert.False(Active("upgradeConfirmPopUp"));
		Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
	}

	[Fact]
	public void APaidUpgradeSpendsStoresAndUnlocksTheSlot()
	{
		World.Load("MainMenu");
		// Both the stored and the in-memory diamond counts are set to 600 so the two agree before
		// buying.
		PlayerPrefs.SetInt("diamonds", 600);
		StaticValue.diamonds = 600;
		Commands.Tap("StoreButton");
		Commands.Tap("RedbullIcon");
		Commands.Tap("UpgradeButton1");
		Assert.Equal("Increase duration of Red Bull\npower up to 6 Seconds!", Text("upgradePopupText"));
		// Confirming spends 500 (600 → 100), stores level 1 and raises maxRedbull to 6, matching
		// the 6 seconds in the popup text.
		Commands.Tap("upgradeConfirmPopupOkButton");
		Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal(1, PlayerPrefs.GetInt("upgradeRedbull"));
		Assert.Equal(6, StaticValue.maxRedbull);
		Assert.Equal("100", Text("diamondsTxt"));
		// Level 1 removes the lock from slot 2, removes the spent button from slot 1 and leaves
		// slot 3 locked.
		Transform box = World.Obj("redbullBox").transform;
		Assert.Null(box.FindChild("Box2").FindChild("Lock_Icon"));
		Assert.Null(box.FindChild("Box1").FindChild("UpgradeButton1"));
		Assert.NotNull(box.FindChild("Box3").FindChild("Lock_Icon"));
		Assert.Equal("activeRedbull", World.Obj("redbull1Icon").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void ReopeningTheStoreRestoresTheStoredLevel()
	{
		// Starts from an empty store rather than World.Load; once = 1 marks the first launch as
		// done, so the stored heart level 2 is read instead of the starting 0.
		World.Reset();
		PlayerPrefs.SetInt("once", 1);
		PlayerPrefs.SetInt("upgradeHeart", 2);
		Scenes.Register();
		EngineHost.LoadScene("MainMenu");
		Commands.Tap("StoreButton");
		// Level 2 leaves slot 3 unlocked with its own button, removes the slot-2 button, shows
		// heart2 active and heart3 disabled, and sets maxLife to 2.
		Transform box = World.Obj("heartBox").transform;
		Assert.Null(box.FindChild("Box3").FindChild("Lock_Icon"));
		Assert.Null(box.FindChild("Box2").FindChild("UpgradeButton2"));
		Assert.NotNull(box.FindChild("Box3").FindChild("UpgradeButton3"));
		Assert.Equal("activeHeart", World.Obj("heart2Icon").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("disableheart", World.Obj("heart3Icon").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(2, StaticValue.maxLife);
	}

	[Fact]
	public void AchievementTapOpensItsTiersAndDragsStayInBounds()
	{
		World.Load("MainMenu");
		// Thirty forest visits complete the second tier (100%); 30 toward the third shows 60%,
		// with progressBar3 scaled to 0.6 and no checkmark.
		PlayerPrefs.SetInt("forestIndex", 30);
		Commands.Tap("MainMenuAchievementButton");
		Assert.Empty(EngineHost.Errors);
		// Objects named "1" to "10" are the achievement tiles; tapping "2" opens the forest-visit
		// one.
		Commands.Tap("2");
		Assert.True(Active("achievementPopup"));
		Assert.Equal("Visit Forest 10 Times", Text("heading1"));
		Assert.Equal("100%", Text("percent2"));
		Assert.Equal("60%", Text("percent3"));
		Assert.True(Active("checkmark2") && !Active("checkmark3"));
		Assert.Equal(0.6f, World.Obj("progressBar3").transform.localScale.x, 3);

		Commands.Tap("CloseAchievementPopup");
		Transform strip = World.Obj("AchievementStrip").transform;
		// Dragging the first tile 3 units right is held back: the strip stays at x 0.
		Commands.Drag("1", 3);
		Assert.Equal(0f, strip.position.x, 3);
		// A drag that ends on tile 10 does not count as a tap, so no popup opens; a second later
		// the strip rests at x -22.5.
		Commands.Drag("10", -22.5f);
		Assert.False(Active("achievementPopup"));
		EngineHost.Run(1);
		Assert.Equal(-22.5f, strip.localPosition.x, 1);
		Commands.Tap("10");
		Assert.Equal("Collect Shield 50 Times", Text("heading1"));
	}

	[Fact]
	public void CatAndFrogUpgradesShortenTheirAttacksAndLeaveTheShield()
	{
		World.Load("MainMenu");
		PlayerPrefs.SetInt("diamonds", 2000);
		StaticValue.diamonds = 2000;
		Commands.Tap("StoreButton");
		// Buys level 1 of the cat upgrade and then of the frog upgrade. Together they use all 2000
		// diamonds, bring maxCat and maxFrog to 4 and leave maxShield at 1.
		foreach (string icon in new[] { "CatIcon", "FrogIcon" })
		{
			Commands.Tap(icon);
			Commands.Tap("UpgradeButton1");
			Commands.Tap("upgradeConfirmPopupOkButton");
		}
		Assert.Equal(0, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal(4, StaticValue.maxCat);
		Assert.Equal(4, StaticValue.maxFrog);
		Assert.Equal(1, StaticValue.maxShield);
	}

	[Fact]
	public void ARunFeedsTheAchievementCounters()
	{
		World.Load("MainMenu");
		// Marks the tutorial as seen, so the tap starts the count-down directly; 3.2 seconds
		// covers the count-down.
		PlayerPrefs.SetInt("heartFliesTutIndex", 1);
		Commands.Tap("PlayButton");
		Commands.Tap(null);
		EngineHost.Run(3.2f);
		// Spawns the RedBull collectable from the controller's list on top of Lucy, so she picks
		// it up within 0.1 s.
		GameObject redbull = (GameObject)UnityEngine.Object.Instantiate(World.Get<GameControlSingle>().CollectableItemList.Find(c => c.name == "RedBull"));
		redbull.transform.position = World.Obj("Lucy").transform.position;
		EngineHost.Run(0.1f);
		RunTests.FallToGameOver();
		Commands.Tap("HomeButton");
		Commands.Tap("MainMenuAchievementButton");
		Commands.Tap("8");
		// One pickup out of 50 shows 2%; the finished run counts as one forest visit out of 10, so
		// 10%.
		Assert.Equal("Attain Red Bull Power\n50 Times", Text("heading1"));
		Assert.Equal("2%", Text("percent1"));
		Commands.Tap("2");
		Assert.Equal("10%", Text("percent1"));
	}

	[Fact]
	public void HelpPagesDragBetweenTheirBoundsAndCreditsPauseWhilePressed()
	{
		World.Load("MainMenu");
		Commands.Tap("HelpButton");
		Transform pages = World.Obj("HelpPages").transform;
		Vector3 p = Commands.ScreenPoint("TutPage");
		Input.Press(p);
		EngineHost.Step();
		// Presses on the tutorial page and moves 50 pixels up per step for ten steps; after
		// release the pages must lie between y 0.5 and 34.5.
		for (int i = 0; i < 10; i++) { p.y += 50; Input.MoveTo(p); EngineHost.Step(); }
		Input.Release();
		EngineHost.Step();
		Assert.InRange(pages.position.y, 0.5f, 34.5f);

		Commands.Tap("HelpBackButton");
		Commands.Tap("CreditsButton");
		Transform credits = World.Obj("creditsText").transform;
		float y = credits.position.y;
		EngineHost.Run(1);
		// Credits scroll upward on their own.
		Assert.True(credits.position.y > y);
		// Holding a press anywhere freezes the scroll: y stays within 0.001 over one second.
		Input.Press(Vector3.zero);
		EngineHost.Step();
		y = credits.position.y;
		EngineHost.Run(1);
		Assert.Equal(y, credits.position.y, 3);
		Input.Release();
	}

	[Fact]
	public void MoreGamesOpenTheirStorePagesAndExitAsksFirst()
	{
		World.Load("MainMenu");
		Commands.Tap("MainMenuSettingButton");
		Commands.Tap("moreGameButton");
		// The download button opens the store page, which shows up as a printed OpenURL line.
		Commands.Tap("downloadSmashEmUp");
		Assert.True(World.Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=com.brarano.smash"));
		// The first Escape leaves the more-games panel for the main menu; the second opens the
		// exit prompt.
		Commands.Run("key Escape");
		Assert.True(Active("mainMenuScreen"));
		Commands.Run("key Escape");
		Assert.True(Active("ExitGamePopup"));
		// Closing the prompt must not quit; only the OK button prints Application.Quit.
		Commands.Tap("ExitGamePopupCloseButton");
		Assert.False(World.Printed("Application.Quit"));
		Commands.Run("key Escape");
		Commands.Tap("ExitGamePopupOkButton");
		Assert.True(World.Printed("Application.Quit"));
	}

	[Fact]
	public void BackClosesThePurchaseConfirmWithoutBuyingAndLeavesTheLeaderboard()
	{
		World.Load("MainMenu");
		Commands.Tap("MainMenuAddButton");
		Commands.Tap("BuyDiamondButton");
		Commands.Tap("buyDiamond199");
		Assert.True(Active("PurchaseDiamondConfirmPopup"));
		// Escape on the confirm popup closes it without the purchase log line and stays on the buy
		// screen.
		Commands.Run("key Escape");
		Assert.False(Active("PurchaseDiamondConfirmPopup"));
		Assert.False(World.Printed("purchase : diamonds500"));
		Assert.True(Active("buyDiamondScreen"));

		Commands.Run("key Escape");
		// Shows the leaderboard directly through the MenuControl fields so that Escape is tested
		// from that screen; it must return to the main menu.
		World.Get<MenuControl>().leaderboardScreen.SetActive(true);
		World.Get<MenuControl>().mainMenuScreen.SetActive(false);
		Commands.Run("key Escape");
		Assert.False(Active("leaderboardScreen"));
		Assert.True(Active("mainMenuScreen"));
	}
}
