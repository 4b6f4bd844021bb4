/*
 * Plays GamePlay runs through taps, input commands and timed engine steps. It then checks Lucy's
 * position and velocity, the object pool, StaticValue, PlayerPrefs, and the HUD and game-over
 * screens. Other test classes share StartRun, Drop and FallToGameOver. StartRun gets past the
 * tutorial and count-down, Drop places Lucy falling at a point, and FallToGameOver removes every
 * platform and waits for the run to end. Pooled reads the pool's private dictionary to show that
 * killed objects are reused rather than new ones made.
 */
using UnityEngine;
using Xunit;

/// <summary>Start a run, the core run, pause, game over, restart, home and revive.</summary>
public class RunTests
{
	static GameObject Lucy { get { return World.Obj("Lucy"); } }
	static string Text(string name) { return World.Obj(name).GetComponent<TextMesh>().text; }
	static bool Active(string name) { return World.Obj(name).activeInHierarchy; }

	/// <summary>How many objects the pool holds for a prefab, active or not.</summary>
	static int Pooled(string prefab)
	{
		// Reads the private pool dictionary by reflection; the indexer throws if the prefab was
		// never pooled.
		var field = typeof(ObjectPool).GetField("pool", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		return ((Dictionary<string, List<GameObject>>)field.GetValue(World.Get<ObjectPool>()))[prefab].Count;
	}

	/// <summary>GamePlay with the tutorial seen: a tap and the count-down start the run.</summary>
	public static void StartRun(int highscore = 0)
	{
		World.Load("GamePlay");
		// A high score has to be in place when the scene loads, so the scene is loaded again after
		// setting it.
		if (highscore > 0)
		{
			StaticValue.setHighScore(highscore);
			EngineHost.LoadScene("GamePlay");
		}
		// Marks the tutorial as seen so the tap starts the count-down at once; the first test
		// shows the count-down ends between 2.5 and 3.5 s, and 3.2 s falls inside that.
		PlayerPrefs.SetInt("heartFliesTutIndex", 1);
		Commands.Tap(null);
		EngineHost.Run(3.2f);
	}

	/// <summary>Ends the lift and holds Lucy falling at the given point.</summary>
	public static void Drop(float x, float y)
	{
		// With extra fly off and a downward speed of 5, platforms below treat her as falling.
		World.Get<GameManager>().isExtraFlyBool = false;
		Lucy.transform.position = new Vector3(x, y, 0);
		Lucy.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
	}

	[Fact]
	public void TheFirstTapShowsTheTutorialAndTheCountDownStartsTheRun()
	{
		World.Load("GamePlay");
		// On a first start the tap shows the heart-flies tutorial and stores index 1; Lucy waits
		// at y 1 until the tutorial button is pressed.
		Commands.Tap(null);
		Assert.Equal(1, PlayerPrefs.GetInt("heartFliesTutIndex"));
		Assert.NotNull(GameObject.Find("HeartFliesTut(Clone)"));
		Assert.False(Active("GameTopHUD"));
		EngineHost.Run(2);
		Assert.Equal(1f, Lucy.transform.position.y, 3);
		Commands.Tap("HeartFliesTutButton");
		Assert.True(Active("GameTopHUD"));
		// The count-down ends between 2.5 and 3.5 seconds after the tutorial closes.
		EngineHost.Run(2.5f);
		Assert.False(StaticValue.isGameStart);
		EngineHost.Run(1);
		Assert.True(StaticValue.isGameStart);
		EngineHost.Run(1);
		Assert.True(Lucy.transform.position.y > 5);

		// Reaching the store from a heart press with no empty slot and backing out must restart
		// the count-down without printing any exception.
		StaticValue.diamonds = 300;
		StaticValue.maxLife = 0;
		Lucy.GetComponent<LucyControl>().isExtraTapBool = false;
		Commands.Tap("HeartButton");
		Commands.Tap("NotEnoughEmptySlotsPopUpUpgrade");
		Commands.Tap("StoreBackButton");
		Assert.True(GUIControl.instance.countDown.activeSelf);
		Assert.False(World.Printed("Exception"));
	}

	[Fact]
	public void ALaterFirstTapStartsTheCountDownAtOnce()
	{
		StartRun();
		Assert.True(StaticValue.isGameStart);
		Assert.Null(GameObject.Find("HeartFliesTut(Clone)"));
		Assert.True(Active("GameTopHUD"));
	}

	[Fact]
	public void PlatformsBounceOnlyAFallingLucyAndCrystalGoesBackToThePool()
	{
		StartRun();
		// A falling Lucy just above a crystal platform bounces above 20, and the crystal is
		// deactivated; the next Create reuses it, so the pool count stays the same.
		GameObject crystal = PooledObject.Create("CrystalPlatform", new Vector3(3, 40, 0));
		Drop(3, 41);
		EngineHost.Run(0.2f);
		Assert.True(Lucy.GetComponent<Rigidbody>().velocity.y > 20);
		Assert.False(crystal.activeSelf);
		int pooled = Pooled("CrystalPlatform");
		PooledObject.Create("CrystalPlatform", new Vector3(3, 80, 0));
		Assert.Equal(pooled, Pooled("CrystalPlatform"));

		GameObject normal = PooledObject.Create("NormalPlatform", new Vector3(-3, 60, 0));
		Drop(-3, 59);
		// Rising at 10 through a normal platform leaves it active and only slows her down.
		Lucy.GetComponent<Rigidbody>().velocity = new Vector3(0, 10, 0);
		EngineHost.Run(0.2f);
		Assert.True(normal.activeSelf);
		Assert.True(Lucy.GetComponent<Rigidbody>().velocity.y < 10);
	}

	[Fact]
	public void LucySteersWithTheAxisAndTiltAndWrapsAtTheSides()
	{
		StartRun();
		float x = Lucy.transform.position.x;
		Commands.Run("axis Horizontal 1");
		EngineHost.Run(0.5f);
		Assert.True(Lucy.transform.position.x > x + 1);
		Commands.Run("axis Horizontal 0");
		Commands.Run("tilt -1");
		x = Lucy.transform.position.x;
		EngineHost.Run(0.5f);
		Assert.True(Lucy.transform.position.x < x - 1);
		Commands.Run("tilt 0");
		// Placing her at x 5.2, past the right side, wraps her to -4.94 after one step.
		Lucy.transform.position = new Vector3(5.2f, Lucy.transform.position.y, 0);
		EngineHost.Step();
		Assert.Equal(-4.94f, Lucy.transform.position.x, 2);
	}

	[Fact]
	public void AnExtraTapCostsTwoDiamondsOnce()
	{
		StartRun();
		// With 10 diamonds, an extra tap while falling costs 2 (10 → 8) and launches her above 15;
		// the second tap is free because the extra tap has been used.
		StaticValue.diamonds = 10;
		Drop(0, 50);
		Lucy.GetComponent<LucyControl>().isExtraTapBool = true;
		Commands.Tap(null);
		Assert.Equal(8, PlayerPrefs.GetInt("diamonds"));
		Assert.True(Lucy.GetComponent<Rigidbody>().velocity.y > 15);
		Commands.Tap(null);
		Assert.Equal(8, StaticValue.diamonds);
	}

	[Fact]
	public void TheCameraFollowsAndTheRowsComeAndGo()
	{
		StartRun();
		Transform cam = Camera.main.transform;
		// After a fall from 30 the camera has followed above 15. Between 3 and 8 platforms remain,
		// none more than 10.5 below the camera, and BG01 has moved up showing forest3.
		Drop(0, 30);
		EngineHost.Run(1);
		Assert.True(cam.position.y > 15);
		int rows = GameObject.FindGameObjectsWithTag("NormalPlatform").Length + GameObject.FindGameObjectsWithTag("BouncePlatform").Length
			+ GameObject.FindGameObjectsWithTag("CrystalPlatform").Length;
		Assert.InRange(rows, 3, 8);
		foreach (string tag in new[] { "NormalPlatform", "BouncePlatform", "CrystalPlatform" })
			foreach (GameObject p in GameObject.FindGameObjectsWithTag(tag))
				Assert.True(p.transform.position.y > cam.position.y - 10.5f);
		Assert.True(World.Obj("BG01").transform.position.y > 30);
		Assert.Equal("forest3", World.Obj("BG01").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void ADiamondCountsAndTheHudShowsTheRun()
	{
		// Starting with a high score of 400 lets the test see it beaten and the high-score effect
		// spawned.
		StartRun(400);
		int diamonds = StaticValue.diamonds;
		GameObject gems = PooledObject.Create("Gems0", new Vector3(0, 80, 0));
		// At x -1.2 and one unit above the gem, Lucy is close enough to collect it, which adds one
		// diamond.
		Drop(-1.2f, 81);
		EngineHost.Run(0.2f);
		Assert.Equal(diamonds + 1, PlayerPrefs.GetInt("diamonds"));
		EngineHost.Step();
		Assert.Equal((diamonds + 1).ToString(), Text("DiamondTxt"));
		Assert.Equal("1", Text("LifeTxt"));
		Assert.Equal(StaticValue.score.ToString(), Text("ScoreTxt"));
		Assert.True(StaticValue.score >= DistanceManager.distanceTraveled());
		Assert.True(StaticValue.getHighScore() > 400);
		Assert.NotNull(GameObject.Find("HighScoreEffect(Clone)"));
		int pooled = Pooled("Gems0");
		// The next Create reuses the killed gem with its first child active again, so the pool
		// size does not change.
		gems.GetComponent<PooledObject>().Kill();
		PooledObject.Create("Gems0", Vector3.zero);
		Assert.Equal(pooled, Pooled("Gems0"));
		Assert.True(gems.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndItsTogglesStoreTheSettings()
	{
		StartRun();
		Commands.Tap("PauseButton");
		Assert.True(Active("pauseScreen"));
		Assert.False(Active("GameTopHUD"));
		// Pause stops time. Escape toggles the pause screen and the time scale, and an application
		// pause ("pause on") opens the screen too.
		Assert.Equal(0f, Time.timeScale);
		// On the pause screen the Off buttons store 1 and switch to their On buttons.
		Commands.Tap("PauseSoundOffButton");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(Active("PauseSoundOnButton"));
		Commands.Tap("PauseMusicOffButton");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(Active("PauseMusicOnButton") && !Active("PauseMusicOffButton"));
		Commands.Run("key Escape");
		Assert.False(Active("pauseScreen"));
		Assert.Equal(1f, Time.timeScale);
		Commands.Run("key Escape");
		Assert.True(Active("pauseScreen"));
		Commands.Tap("ResumeButton");
		Commands.Run("pause on");
		Assert.True(Active("pauseScreen"));
	}

	/// <summary>Lets Lucy fall past the bottom, with no platform under her.</summary>
	public static void FallToGameOver()
	{
		// Dropping from the camera's height with every platform killed and extra fly off leaves
		// nothing to land on; 6 seconds is enough for the run to end.
		Drop(0, Camera.main.transform.position.y);
		foreach (string tag in new[] { "NormalPlatform", "BouncePlatform", "CrystalPlatform" })
			foreach (GameObject p in GameObject.FindGameObjectsWithTag(tag)) p.GetComponent<PooledObject>().Kill();
		World.Get<GameManager>().isExtraFlyBool = false;
		EngineHost.Run(6);
	}

	[Fact]
	public void FallingPastTheBottomEndsTheRunAndRestartReloads()
	{
		StartRun();
		// Seven diamonds show on the game-over screen, and the free video adds 10, for 17.
		StaticValue.diamonds = 7;
		FallToGameOver();
		Assert.True(StaticValue.isGameOver);
		Assert.True(Active("LucyUnconcious"));
		Assert.Equal(StaticValue.score.ToString(), Text("gameOverScoreTxt"));
		Assert.Equal(StaticValue.getHighScore().ToString(), Text("gameOverHighscoreTxt"));
		Assert.Equal("7", Text("gameOverDiamondTxt"));
		Commands.Tap("GetGameOverDiamondButton");
		Commands.Tap("FreeDiamondButton");
		Commands.Tap("playVideoFreeDiamondButton");
		Assert.Equal("17", Text("gameOverDiamondTxt"));
		Assert.True(Vector3.Distance(World.Obj("ReviveButtonTarget").transform.position, World.Obj("ReviveButton").transform.position) < 0.01f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("NormalPlatform"));
		// Restart reloads GamePlay with the run reset and Lucy back at y 1.
		Commands.Tap("RestartButton");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.False(StaticValue.isGameOver);
		Assert.False(Active("LucyUnconcious"));
		Assert.Equal(1f, Lucy.transform.position.y, 3);
	}

	[Fact]
	public void HomeLoadsTheMainMenu()
	{
		StartRun();
		FallToGameOver();
		Commands.Tap("HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ReviveCostsMoreEachTimeAndResumesTheRun()
	{
		StartRun();
		FallToGameOver();
		// The first revive costs 100 (260 → 160) and lifts her more than 5 within a second. The
		// second costs 150 (160 → 10). With 10 left, the third shows the not-enough popup instead
		// of the confirm.
		StaticValue.diamonds = 260;
		Commands.Tap("ReviveButton");
		Assert.Equal("100", Text("reviveCostTxt"));
		Commands.Tap("ReviveConfirmPopupOkButton");
		Assert.Equal(160, PlayerPrefs.GetInt("diamonds"));
		Assert.True(StaticValue.isGameStart && !StaticValue.isGameOver);
		float y = Lucy.transform.position.y;
		EngineHost.Run(1);
		Assert.True(Lucy.transform.position.y > y + 5);

		FallToGameOver();
		StaticValue.diamonds = 160;
		Commands.Tap("ReviveButton");
		Assert.Equal("150", Text("reviveCostTxt"));
		Commands.Tap("ReviveConfirmPopupOkButton");
		Assert.Equal(10, StaticValue.diamonds);
		FallToGameOver();
		Commands.Tap("ReviveButton");
		Assert.True(Active("NotEnoughDiamondPopup"));
		Assert.False(Active("ReviveConfirmPopup"));
	}
}
