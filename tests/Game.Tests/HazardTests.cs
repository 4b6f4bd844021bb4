using UnityEngine;
using Xunit;

/// <summary>Hazards, lives, shark mode, the bonus level and the power-ups.</summary>
public class HazardTests
{
	/// <summary>
	/// These are looked up anew on every use, so the helpers always follow the Lucy and GameManager
	/// of the scene that is loaded now.
	/// </summary>
	static GameObject Lucy { get { return World.Obj("Lucy"); } }
	static LucyControl Control { get { return Lucy.GetComponent<LucyControl>(); } }
	static GameManager Gm { get { return World.Get<GameManager>(); } }

	/// <summary>A run with Lucy held still (kinematic) at a height, the opening lift over.</summary>
	static void Hold(float y)
	{
		Gm.isExtraFlyBool = false;
		// Kinematic keeps gravity and bounces from moving her, so the height passed in decides
		// which height-triggered event the run reaches.
		Lucy.GetComponent<Rigidbody>().isKinematic = true;
		Lucy.transform.position = new Vector3(0, y, 0);
		EngineHost.Run(0.5f);
	}

	/// <summary>Puts an object where Lucy is, so they touch on the next physics step.</summary>
	static GameObject AtLucy(GameObject go)
	{
		go.transform.position = Lucy.transform.position;
		EngineHost.Step();
		// The helper steps twice, so callers assert only after at least one step beyond the touch.
		EngineHost.Step();
		return go;
	}

	static GameObject Collect(string prefab)
	{
		// Find gives the first prefab in the level's collectable list with exactly this name, and
		// a fresh copy of it is spawned on Lucy.
		GameObject p = World.Get<GameControlSingle>().CollectableItemList.Find(c => c.name == prefab);
		return AtLucy((GameObject)UnityEngine.Object.Instantiate(p));
	}

	static void TapTutorial(string name)
	{
		// A tutorial popup holds the game paused at timeScale 0, and tapping its button must bring
		// time back to 1, so both the pause and the dismissal are checked.
		Assert.Equal(0f, Time.timeScale);
		Commands.Tap(name + "Button");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AHitCostsALifeAndAHitWithNoLifeLeftEndsTheRun()
	{
		RunTests.StartRun();
		Hold(30);
		AtLucy(PooledObject.Create("JellyEnemy", Vector3.zero));
		// One jelly hit takes lives from 1 to 0, turns on the shock effect and hides the first
		// heart icon.
		Assert.Equal(0, StaticValue.lucyLife);
		Assert.True(World.Obj("ShockLucy").activeSelf);
		Assert.False(World.Obj("Heart0").activeSelf);
		// The second hit waits a second, until the shock has ended, and a hit with no life left
		// then ends the run.
		EngineHost.Run(1);
		Assert.False(World.Obj("ShockLucy").activeSelf);
		AtLucy(PooledObject.Create("JellyEnemy", Vector3.zero));
		Assert.True(StaticValue.isGameOver);
	}

	[Fact]
	public void TheShieldTakesTheHitBeforeALife()
	{
		RunTests.StartRun();
		Hold(30);
		// Collecting the shield also sets its tutorial index and attaches the shieldpowerup child
		// to Lucy.
		Collect("Shield");
		Assert.True(Control.isShieldActiveBool);
		Assert.Equal(1, PlayerPrefs.GetInt("shieldIndex"));
		Assert.NotNull(Lucy.transform.FindChild("shieldpowerup"));
		// The shield takes this hit, so lives stay at 1, and about 1.2 seconds later the shield
		// and its child are both gone.
		AtLucy(PooledObject.Create("JellyEnemy", Vector3.zero));
		Assert.Equal(1, StaticValue.lucyLife);
		EngineHost.Run(1.2f);
		Assert.False(Control.isShieldActiveBool);
		Assert.Null(Lucy.transform.FindChild("shieldpowerup"));

		// Without a shield, a boulder copied from the boulder manager's first prefab costs the
		// last life. A shield collected after that is still up 1.2 s later, so the earlier
		// shield's timeout does not end the new one.
		AtLucy((GameObject)UnityEngine.Object.Instantiate(Gm.boulderManager.GetComponent<BoulderManager>().boulderList[0]));
		Assert.Equal(0, StaticValue.lucyLife);
		Collect("Shield");
		EngineHost.Run(1.2f);
		Assert.True(Control.isShieldActiveBool);
	}

	[Fact]
	public void EveryCollectableCanComeAboveTheForest()
	{
		RunTests.StartRun();
		Hold(30);
		// Twenty rounds of generation above the forest, at y 90, are expected to bring the
		// treasure box at least once, which shows as its tutorial index turning 1.
		for (int i = 0; i < 20; i++) World.Get<GameControlSingle>().GenerateCollectableItems(new Vector3(0, 90, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("treasureBoxTutIndex"));
	}

	[Fact]
	public void BouldersComeFromDistance1200AndBlockTheOtherHazards()
	{
		RunTests.StartRun();
		Hold(260);
		Assert.True(Gm.isBoulderActiveBool);
		TapTutorial("BoulderTut");
		// The extra diamonds would otherwise be enough for the frog, and the assertion after 1.2 s
		// shows that it stays off while boulders are running.
		StaticValue.diamonds += 60;
		EngineHost.Run(1.2f);
		Assert.NotNull(GameObject.Find("BoulderLine(Clone)"));
		Assert.False(Gm.isFrogActiveBool);
		// The warning line gives way to boulders within two more seconds, and 18 seconds after
		// that the event is over and its manager destroyed.
		EngineHost.Run(2);
		Assert.Null(GameObject.Find("BoulderLine(Clone)"));
		Assert.NotNull(GameObject.Find("BoulderA(Clone)"));
		EngineHost.Run(18);
		Assert.False(Gm.isBoulderActiveBool);
		// This relies on UnityEngine.Object's conversion to bool, which is false for the null that
		// Find gives when nothing matches.
		Assert.False(GameObject.Find("BoulderManager(Clone)"));
		// One step after the boulders end, the frog starts on the diamonds added earlier.
		EngineHost.Step();
		Assert.True(Gm.isFrogActiveBool);
		Assert.NotNull(GameObject.Find("FrogGrp(Clone)"));
	}

	[Fact]
	public void TheFrogStrikesAndLeavesThenTheLaserCatComes()
	{
		RunTests.StartRun();
		// Pushing lastBoulderPosition far ahead keeps boulders from starting, so the diamonds
		// bring the frog first.
		Gm.lastBoulderPosition = 100000;
		Hold(260);
		StaticValue.diamonds += 50;
		EngineHost.Step();
		Assert.True(Gm.isFrogActiveBool);
		TapTutorial("FrogTut");
		// The tongue guide shows after 3.2 s and the tongue strikes 1.5 s later, taking Lucy's
		// only life. Lives are then raised to 5 so the run lasts until the cat.
		EngineHost.Run(3.2f);
		Assert.True(World.Obj("FrogTongueGuid").activeSelf);
		EngineHost.Run(1.5f);
		Assert.True(World.Obj("FrogTongue").activeSelf);
		Assert.Equal(0, StaticValue.lucyLife);
		StaticValue.lucyLife = 5;
		EngineHost.Run(17);
		Assert.False(Gm.isFrogActiveBool);
		Assert.Null(GameObject.Find("FrogGrp(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("frogIndex"));

		// Once the frog has left, another 50 diamonds bring the laser cat on the next step.
		StaticValue.diamonds += 50;
		EngineHost.Step();
		Assert.True(Gm.isCatActiveBool);
		TapTutorial("CatTut");
		EngineHost.Run(3);
		// A guide scaled above 1 in y shows that the laser warning has grown.
		Assert.True(World.Obj("LeftGuid").transform.localScale.y > 1);
		EngineHost.Run(30);
		Assert.False(Gm.isCatActiveBool);
		Assert.Null(GameObject.Find("LaserCatGrp(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("catIndex"));
	}

	[Fact]
	public void SharkModeMakesAGoldfishPathAndEndsWithTheShark()
	{
		RunTests.StartRun();
		Gm.lastBoulderPosition = 100000;
		Hold(400);
		Assert.True(Gm.isSharkActive);
		TapTutorial("SharkTut");
		EngineHost.Run(2);
		// A platform placed at TopCol's position is what this test uses to bring out the goldfish
		// path.
		PooledObject.Create("NormalPlatform", World.Obj("TopCol").transform.position);
		EngineHost.Step();
		Assert.True(Gm.isGoldFishActive);
		GameObject fish = GameObject.Find("GoldFish");
		// Lucy must be dynamic for the fish touch to give her an upward speed above 15, and she is
		// pinned again afterwards.
		Lucy.GetComponent<Rigidbody>().isKinematic = false;
		AtLucy(fish);
		Assert.False(fish.activeSelf);
		Assert.NotNull(GameObject.Find("SharkObjects(Clone)"));
		Assert.True(Lucy.GetComponent<Rigidbody>().velocity.y > 15);
		Lucy.GetComponent<Rigidbody>().isKinematic = true;
		EngineHost.Run(9);
		Assert.False(Gm.isSharkActive);
		Assert.False(Gm.isGoldFishActive);
		Assert.Null(GameObject.Find("SharkObjects(Clone)"));
		Assert.True(Gm.sharkCreatedAtDistance > 2000);
		Assert.Equal(1, PlayerPrefs.GetInt("sharkIndex"));
	}

	[Fact]
	public void TheBonusLevelLiftsLucyThroughGoldDiamondsAndEnds()
	{
		RunTests.StartRun();
		Gm.lastBoulderPosition = 100000;
		Hold(30);
		Lucy.GetComponent<Rigidbody>().isKinematic = false;
		// 201 extra diamonds start the bonus level on the very next step.
		StaticValue.diamonds += 201;
		EngineHost.Step();
		Assert.True(Gm.isBonusActiveBool);
		float y = Lucy.transform.position.y;
		EngineHost.Run(3);
		Assert.True(Lucy.transform.position.y > y + 20);
		Assert.True(GameObject.FindGameObjectsWithTag("goldDiamondGrp").Length > 3);
		// The loop steps until the bonus ends, capped at 300 steps, so a bonus that never ends
		// fails the assertion below instead of looping forever.
		for (int i = 0; i < 300 && Gm.isBonusActiveBool; i++) EngineHost.Step();
		EngineHost.Step();
		Assert.False(Gm.isBonusActiveBool);
		Assert.Null(GameObject.Find("BonusLevel(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("goldDiamondGrp"));
		float end = Lucy.transform.position.y;
		// This picks the highest platform below Lucy's end height, which must lie within 6.5
		// units, so she has something to land on when the lift stops.
		GameObject row = new[] { "NormalPlatform", "BouncePlatform", "CrystalPlatform" }.SelectMany(GameObject.FindGameObjectsWithTag)
			.Where(p => p.transform.position.y < end).OrderBy(p => p.transform.position.y).Last();
		Assert.True(row.transform.position.y > end - 6.5f);
		// Placed over that platform, she must bounce more than 5 units up within 1.25 s without
		// the run ending.
		Lucy.transform.position = new Vector3(row.transform.position.x, end, 0);
		EngineHost.Run(1.25f);
		Assert.True(Lucy.transform.position.y > end + 5);
		Assert.False(StaticValue.isGameOver);
		Assert.Empty(GameObject.FindGameObjectsWithTag("goldDiamondGrp"));
		Assert.False(World.Printed("Exception"));
	}

	[Fact]
	public void SuperLucyAndRedBullLiftAndAHitEndsTheRedBull()
	{
		RunTests.StartRun();
		Hold(30);
		Lucy.GetComponent<Rigidbody>().isKinematic = false;
		// Super Lucy takes the jelly hit, so lives stay at 1. She lifts Lucy more than 10 units in
		// two seconds and is over within 5.5 s.
		Collect("SuperLucy");
		Assert.True(Control.isSuperLucyActiveBool);
		Assert.Equal(1, PlayerPrefs.GetInt("superlucyIndex"));
		AtLucy(PooledObject.Create("JellyEnemy", Vector3.zero));
		Assert.Equal(1, StaticValue.lucyLife);
		float y = Lucy.transform.position.y;
		EngineHost.Run(2);
		Assert.True(Lucy.transform.position.y > y + 10);
		EngineHost.Run(3.5f);
		Assert.False(Control.isSuperLucyActiveBool);

		// Red Bull absorbs a single hit instead: the touch ends it without costing a life.
		Collect("RedBull");
		Assert.True(Control.isRedBullActiveBool);
		AtLucy(PooledObject.Create("JellyEnemy", Vector3.zero));
		Assert.False(Control.isRedBullActiveBool);
		Assert.Equal(1, StaticValue.lucyLife);
	}

	[Fact]
	public void TheGreenAppleCountsDownThenReversesSteering()
	{
		RunTests.StartRun();
		Hold(30);
		// Spawning the effect prefab directly skips the pickup. Its countdown ends somewhere
		// between 2.5 and 3.5 s.
		UnityEngine.Object.Instantiate(World.Get<GameControlSingle>().CollectableItemList.Find(c => c.name == "GreenAppleEffect"));
		EngineHost.Run(2.5f);
		Assert.False(Control.isGreenAppleActiveBool);
		EngineHost.Run(1);
		Assert.True(Control.isGreenAppleActiveBool);
		Assert.Equal(1, PlayerPrefs.GetInt("greenappleIndex"));
		Lucy.GetComponent<Rigidbody>().isKinematic = false;
		float x = Lucy.transform.position.x;
		// With the apple active, steering right moves Lucy left.
		Commands.Run("axis Horizontal 1");
		EngineHost.Run(0.3f);
		Assert.True(Lucy.transform.position.x < x);
		Commands.Run("axis Horizontal 0");
		// Running for StaticValue.maxApple more time ends the reversal.
		EngineHost.Run(StaticValue.maxApple);
		Assert.False(Control.isGreenAppleActiveBool);
	}

	[Fact]
	public void HudButtonsBuyHeartsUpToTheFreeSlotsAndFireflies()
	{
		RunTests.StartRun();
		Hold(5);
		// With 250 diamonds and maxLife 1, the first heart raises lives to 2. The second tap is
		// refused with the no-empty-slots popup.
		StaticValue.diamonds = 250;
		StaticValue.maxLife = 1;
		Control.isExtraTapBool = false;
		Commands.Tap("HeartButton");
		Assert.Equal(2, StaticValue.lucyLife);
		Assert.True(World.Obj("Heart1").activeSelf);
		Commands.Tap("HeartButton");
		Assert.Equal(2, StaticValue.lucyLife);
		Assert.True(World.Obj("NotEnoughtEmptySlotsPopUp").activeSelf);
		Commands.Tap("NotEnoughEmptySlotsPopUpClose");

		Commands.Tap("FirefliesButton");
		// After the heart and the fireflies, 50 diamonds are left, too few for another heart.
		Assert.Equal(50, PlayerPrefs.GetInt("diamonds"));
		Commands.Tap("HeartButton");
		Assert.True(World.Obj("NotEnoughDiamondPopup").activeSelf);
		Commands.Tap("NotEnoughDiamondPopupCloseButton");
		// The fireflies start after 2.5 s, lift a free Lucy above 10 within a second and are gone
		// 15 s later.
		EngineHost.Run(2.5f);
		Assert.True(Gm.isFirefliesActiveBool);
		Lucy.GetComponent<Rigidbody>().isKinematic = false;
		EngineHost.Run(1);
		Assert.True(Lucy.transform.position.y > 10);
		EngineHost.Run(15);
		Assert.False(Gm.isFirefliesActiveBool);
		Assert.Null(GameObject.Find("FireFlies(Clone)"));
	}
}
