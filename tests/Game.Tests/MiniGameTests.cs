/*
 * Tests the slot machine, the card deal and the in-run store. OpenSlot plays a run to game over
 * and opens the mini-game screen. SeedFor seeds UnityEngine.Random so that SlotControl.SetWin
 * draws a chosen prize, and each prize check then reads winString, StaticValue and PlayerPrefs.
 * The timed test waits through EngineHost.Run so that the reels, the win columns and the automatic
 * close happen in order.
 */
using UnityEngine;
using Xunit;

/// <summary>Slot machine, card deal and the in-run store screens.</summary>
public class MiniGameTests
{
	static bool Active(string name) { return World.Obj(name).activeInHierarchy; }
	static string Text(string name) { return World.Obj(name).GetComponent<TextMesh>().text; }

	static SlotControl OpenSlot()
	{
		// A finished run is needed because MiniGameButton is tapped from the game-over screen.
		RunTests.StartRun();
		RunTests.FallToGameOver();
		Commands.Tap("MiniGameButton");
		Assert.True(Active("miniGameScreen"));
		return World.Get<SlotControl>();
	}

	/// <summary>A seed whose first two integer draws (Range(1,14), then Range(1,7)) fall in the given sets.</summary>
	static void SeedFor(int[] win, int[] second)
	{
		// Tries seeds from 0 upward with no limit and returns at the first match. Next(1, 14)
		// gives 1 to 13 and Next(1, 7) gives 1 to 6, so listed values outside those ranges never
		// match.
		for (int seed = 0; ; seed++)
		{
			System.Random r = new System.Random(seed);
			if (System.Array.IndexOf(win, r.Next(1, 14)) >= 0 && System.Array.IndexOf(second, r.Next(1, 7)) >= 0)
			{
				UnityEngine.Random.InitState(seed);
				return;
			}
		}
	}

	[Fact]
	public void ASpinSpendsATicketRunsTheReelsAndShowsThePrize()
	{
		SlotControl slot = OpenSlot();
		Assert.Equal("1", Text("ticketTxt"));
		// The first spin spends the only ticket; a second tap while the reels run shows no popup.
		Commands.Tap("SpinButton");
		Assert.Equal(0, PlayerPrefs.GetInt("tickets"));
		Assert.Equal("0", Text("ticketTxt"));
		Commands.Tap("SpinButton");
		Assert.False(Active("NotEnoughTikcetPopup"));
		// At 1.2 s column 2 is still moving. By 4.2 s column 3 shows its win and winTxt holds
		// winString. By 9.2 s the slot has stopped and the screen has closed.
		EngineHost.Run(1.2f);
		Assert.True(World.Obj("c2firefly300").GetComponent<slotMove>().enabled);
		Assert.False(Active("winCol2"));
		EngineHost.Run(3);
		Assert.True(Active("winCol3"));
		Assert.False(Active("c3ticket"));
		Assert.NotEqual("", slot.winTxt.text);
		Assert.Equal(slot.winString, slot.winTxt.text);
		EngineHost.Run(5);
		Assert.False(slot.isSlotRunningBool);
		Assert.False(Active("miniGameScreen"));

		// Whether a result or confirm popup appears depends on the drawn prize, so each is
		// dismissed only if shown.
		if (Active("MiniGameResultPopUp")) Commands.Tap("closeMiniGameResultPopUp");
		Commands.Tap("MiniGameButton");
		if (Active("MiniGameConfirmPopUp")) Commands.Tap("okMiniGameConfirmPopUp");
		// With no tickets left, the spin asks to buy one; the free-ticket offer brings the count
		// back to 1.
		Commands.Tap("SpinButton");
		Assert.True(Active("NotEnoughTikcetPopup"));
		Commands.Tap("BuyTicketPopupOkButton");
		Commands.Tap("storeFreeTicketButton");
		Commands.Tap("storeFreeTicketPopupOkButton");
		Assert.Equal("1", Text("ticketTxt"));
	}

	[Fact]
	public void ThePrizesApplyWithTheirCaps()
	{
		SlotControl slot = OpenSlot();
		// A first draw of 1, 8 or 10 with a second draw of 6 gives the 800 m firefly prize and
		// puts a win child on column 1.
		SeedFor(new[] { 1, 8, 10 }, new[] { 6 });
		slot.SetWin();
		Assert.Equal("800 Meters Height", slot.winString);
		Assert.Equal(800, StaticValue.maxFirefly);
		Assert.True(StaticValue.isSlotFireflyWin);
		Assert.NotNull(slot.winCol1.FindChild("win"));

		// Three hearts are won, yet life rises only from 1 to 2 with maxLife 1.
		StaticValue.lucyLife = 1;
		StaticValue.maxLife = 1;
		SeedFor(new[] { 2, 4, 6, 13 }, new[] { 6 });
		slot.SetWin();
		Assert.Equal("won 3 hearts", slot.winString);
		Assert.Equal(2, StaticValue.lucyLife);

		// Draw 11 with second draw 1 adds a ticket: 1 becomes 2.
		SeedFor(new[] { 11 }, new[] { 1 });
		slot.SetWin();
		Assert.Equal(2, PlayerPrefs.GetInt("tickets"));

		// Draw 12 loses; 5.1 s later the game-over screen shows the result popup.
		SeedFor(new[] { 12 }, new[] { 6 });
		slot.SetWin();
		Assert.Equal("Lose...", slot.winString);
		EngineHost.Run(5.1f);
		Assert.True(World.Get<GUIControl>().showPopUpOnGameOverScreen);
		Assert.True(Active("MiniGameResultPopUp"));
	}

	[Fact]
	public void ARevivePrizeIsTakenOnLeavingTheScreen()
	{
		SlotControl slot = OpenSlot();
		StaticValue.diamonds = 0;
		// Draws 3, 5, 7 or 9 with second draw 1 win a revive; leaving by the back button resumes
		// the run, keeps diamonds at 0 and clears the revive flag.
		SeedFor(new[] { 3, 5, 7, 9 }, new[] { 1 });
		slot.SetWin();
		Assert.Equal("won revive", slot.winString);
		Commands.Tap("MiniGameBackButton");
		Assert.True(StaticValue.isGameStart && !StaticValue.isGameOver);
		Assert.False(World.Get<GUIControl>().isSlotReviveBool);
		Assert.Equal(0, StaticValue.diamonds);
	}

	[Fact]
	public void TheCardsAreDealtOneRewardEach()
	{
		OpenSlot();
		// The deal holds 12 cards, each with a type: 3 firefly, 3 heart, 2 ticket, 2 revive and 2
		// joker.
		var types = World.Get<miniGameControl>().cardObjList.Select(c => c.GetComponent<cardInfo>().cardType).ToList();
		Assert.DoesNotContain(null, types);
		Assert.Equal(3, types.Count(t => t.StartsWith("ff")));
		Assert.Equal(3, types.Count(t => t.StartsWith("heart")));
		Assert.Equal(2, types.Count(t => t.StartsWith("ticket")));
		Assert.Equal(2, types.Count(t => t == "revive"));
		Assert.Equal(2, types.Count(t => t == "joker"));
		Assert.Equal("cardJoker", World.Get<miniGameControl>().cardObjList.First(c => c.GetComponent<cardInfo>().cardType == "joker").GetComponent<SpriteRenderer>().sprite.name);

		HashSet<string> lastCard = new HashSet<string>();
		// Six seeded deals in fresh scenes collect the last card's type, which the test requires
		// not to be joker alone.
		for (int seed = 1; seed <= 6; seed++)
		{
			World.Load("GamePlay");
			UnityEngine.Random.InitState(seed);
			GUIControl.instance.miniGameScreen.SetActive(true);
			EngineHost.Step();
			lastCard.Add(World.Get<miniGameControl>().cardObjList.Last().GetComponent<cardInfo>().cardType);
		}
		Assert.NotEqual(new[] { "joker" }, lastCard);
	}

	[Fact]
	public void TheInRunStoreClosesLayerByLayerAndRestartsTheCountDown()
	{
		RunTests.StartRun();
		StaticValue.diamonds = 300;
		// maxLife 0 leaves no empty heart slot, so the heart button leads to the store through the
		// not-enough-slots popup. Each popup and the upgrade tab then close one layer at a time,
		// and leaving the store brings back the HUD and restarts the count-down.
		StaticValue.maxLife = 0;
		World.Obj("Lucy").GetComponent<LucyControl>().isExtraTapBool = false;
		Commands.Tap("HeartButton");
		Commands.Tap("NotEnoughEmptySlotsPopUpUpgrade");
		Assert.True(Active("StoreScreen"));
		Assert.False(Active("HUD"));
		Commands.Tap("StoreDiamondButton");
		Assert.True(Active("StoreBuyDiamondPopup"));
		Commands.Tap("storeBuyDiaPopupCloseButton");
		Commands.Tap("StoreTicketButton");
		Assert.True(Active("StoreBuyTicketPopup"));
		Commands.Tap("storeBuyTicketPopupCloseButton");
		Commands.Tap("UpgradeTabButton");
		Commands.Run("key Escape");
		Assert.False(Active("UpgradeScreen"));
		Assert.True(Active("StoreScreen"));
		Commands.Tap("myLucyButton");
		Commands.Tap("StoreBackButton");
		Assert.False(Active("StoreScreen"));
		Assert.True(Active("HUD"));
		Assert.True(GUIControl.instance.countDown.activeSelf);
	}
}
