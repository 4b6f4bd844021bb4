/*
 * Drives the menu and gameplay scenes with taps and console commands, then checks printed log
 * lines and saved PlayerPrefs values to confirm store, reward, ad, analytics and rating behaviour.
 * Most tests begin with World.Load or RunTests.StartRun. The leftover-purchase test instead resets
 * and registers scenes by hand, so it can seed the purchase inventory before any scene loads.
 * Balances start at 100 diamonds and 1 ticket, so every later total is that start plus a reward.
 */
using UnityEngine;
using Xunit;

/// <summary>Purchases (always unpaid here), free diamonds and tickets, analytics, ads and the rate-us dialog.</summary>
public class StoreTests
{
	/// <summary>
	/// Looks up a named object and reports whether it is active in the scene hierarchy, which is
	/// how the reward popups are detected.
	/// </summary>
	static bool Active(string name) { return World.Obj(name).activeInHierarchy; }

	[Fact]
	public void ADiamondPackAsksFirstAndAnUnpaidPurchaseCreditsNothing()
	{
		World.Load("MainMenu");
		Assert.True(World.Printed("Connection Responce: 0"));
		Commands.Tap("MainMenuAddButton");
		Commands.Tap("BuyDiamondButton");
		Commands.Tap("buyDiamond299");
		// Tapping a pack only opens the confirm popup, whose ticket text reads 3 for this pack.
		Assert.Equal("3", World.Obj("ticketCntTxt").GetComponent<TextMesh>().text);
		Commands.Tap("purchaseDiamondConfirmPopupCloseButton");
		// Closing the popup cancels without any purchase request being printed.
		Assert.False(World.Printed("purchase : "));
		Commands.Tap("buyDiamond299");
		Commands.Tap("purchaseDiamondConfirmPopupOkButton");
		Assert.True(World.Printed("purchase : diamonds1000"));
		// The request goes out but fails because nothing approved it, so diamonds stay at the
		// starting 100.
		Assert.True(World.Printed("AndroidMessage: Product Purchase Failed"));
		Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
		Commands.Tap("BuyDiamondScreenBackButton");
		Commands.Tap("StoreButton");
		Commands.Tap("StoreTicketButton");
		Commands.Tap("storeBuyTicketButton");
		Commands.Tap("buyTicket199");
		Assert.True(World.Printed("purchase : tickets10"));
		// One tap on the ticket pack requests tickets10, and the failed request leaves the balance
		// at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("tickets"));
	}

	[Fact]
	public void APaidPurchaseIsConsumedAndCreditsThePackWithItsTickets()
	{
		World.Load("MainMenu");
		Commands.Tap("MainMenuAddButton");
		Commands.Tap("BuyDiamondButton");
		Commands.Tap("buyDiamond199");
		// Approval has to be armed before OK is tapped, because the OK tap is what issues the
		// purchase.
		AndroidInAppPurchaseManager.instance.ApproveNextPurchase();
		Commands.Tap("purchaseDiamondConfirmPopupOkButton");
		Assert.True(World.Printed("Billing: consumed diamonds500"));
		// The starting 100 plus the 500 pack gives 600, and tickets rise from 1 to 3.
		Assert.Equal(600, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal(3, PlayerPrefs.GetInt("tickets"));
		Assert.False(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased("diamonds500"));
	}

	[Fact]
	public void ALeftoverPurchaseIsConsumedWhenBillingConnects()
	{
		World.Reset();
		// The purchase is added before scenes are registered and loaded, so it is already waiting
		// when billing connects during the first Step.
		AndroidInAppPurchaseManager.instance.inventory.purchases.Add(new GooglePurchaseTemplate { SKU = "tickets5" });
		Scenes.Register();
		EngineHost.LoadScene("MainMenu");
		EngineHost.Step();
		Assert.True(World.Printed("Billing: consumed tickets5"));
		Assert.Empty(AndroidInAppPurchaseManager.instance.inventory.purchases);
	}

	[Fact]
	public void AVideoPaysDiamondsOrATicketAndOffersShowTheWall()
	{
		World.Load("MainMenu");
		Commands.Tap("MainMenuAddButton");
		Commands.Tap("FreeDiamondButton");
		Commands.Tap("playVideoFreeDiamondButton");
		// One video pays 10 diamonds, from 100 to 110, and the on-screen text follows the saved
		// value.
		Assert.Equal(110, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal("110", World.Obj("diamondsTxt").GetComponent<TextMesh>().text);
		Assert.True(Active("diamondRewardPopup"));
		Commands.Tap("DiamondRewardPopupCloseButton");
		Commands.Tap("MainMenuAddButton");
		Commands.Tap("FreeDiamondButton");
		Commands.Tap("offerFreeDiamondButton");
		Assert.True(World.Printed("Tapjoy: offer wall shown"));
		Assert.True(World.Printed("C#: HandleShowOffers"));
		Commands.Tap("storeGetFreeCloseButton");

		Commands.Tap("StoreButton");
		Commands.Tap("StoreTicketButton");
		Commands.Tap("storeFreeTicketButton");
		Commands.Tap("storeFreeTicketPopupOkButton");
		// The free-ticket video adds one ticket, from 1 to 2, and leaves diamonds at 110.
		Assert.Equal(2, PlayerPrefs.GetInt("tickets"));
		Assert.True(Active("ticketRewardPopup"));
		Assert.Equal(110, PlayerPrefs.GetInt("diamonds"));
	}

	[Fact]
	public void PlayTracksTheRunAndShowsAdsThatPauseMovesAndRestartsRepeat()
	{
		World.Load("MainMenu");
		Assert.True(World.Printed("Analytics: tracker UA-XXXXXXXX-X"));
		Assert.True(World.Printed("Analytics: view Lucy In The Sky Of Diamonds"));
		Commands.Tap("PlayButton");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotNull(World.Get<EventManager>());
		Assert.True(World.Printed("Analytics: event Global / Home Screen Play"));
		Assert.True(World.Printed("Chartboost: interstitial shown"));
		Assert.True(World.Printed("AdMob: interstitial shown"));
		// Marking the tutorial step as seen lets the untargeted tap start the run, which then
		// plays for 3.2 seconds.
		PlayerPrefs.SetInt("heartFliesTutIndex", 1);
		Commands.Tap(null);
		EngineHost.Run(3.2f);
		Commands.Tap("PauseButton");
		// Pausing moves the banner to the top, and resuming puts it back at the bottom.
		Assert.Equal("AdMob: banner at UpperCenter", World.Output.Last(l => l.StartsWith("AdMob: banner")));
		Commands.Tap("ResumeButton");
		Assert.Equal("AdMob: banner at LowerCenter", World.Output.Last(l => l.StartsWith("AdMob: banner")));

		RunTests.FallToGameOver();
		Assert.True(World.Printed("Analytics: event Global / Game Play Duration / Duration in Minutes"));
		Assert.True(World.Printed("Analytics: event Global / Distance Range "));
		// Declines the rate dialog that opens at game over, so it does not sit in front of the
		// restarts.
		Commands.Run("answer no");
		int videos = 0;
		for (int i = 0; i < 3; i++)
		{
			Commands.Tap("RestartButton");
			if (World.Output.Last().StartsWith("Scene loaded") && World.Output[World.Output.Count - 4].StartsWith("Video ad shown")) videos++;
			PlayerPrefs.SetInt("heartFliesTutIndex", 1);
			Commands.Tap(null);
			EngineHost.Run(3.2f);
			RunTests.FallToGameOver();
		}
		// Across three restarts a video ad shows exactly once, while each restart logs its own
		// replay event.
		Assert.Equal(1, World.Output.Count(l => l.StartsWith("Video ad shown")));
		Assert.Equal(3, World.Output.Count(l => l.EndsWith("Game Over to Replay / ")));
	}

	[Fact]
	public void TheRateDialogOpensOnANewDistanceRangeUntilRated()
	{
		RunTests.StartRun();
		RunTests.FallToGameOver();
		Assert.NotNull(AndroidDialog.open);
		Commands.Run("answer no");
		Assert.Null(AndroidDialog.open);
		// Answering no leaves the rate key at 0 and leaves no alert dialog behind.
		Assert.Equal(0, PlayerPrefs.GetInt(StaticValue.rateKey));
		Assert.Null(World.Get<AlertDialog>());

		// Resetting the stored distance range to 0 makes the next game over count as a new range,
		// which reopens the dialog.
		PlayerPrefs.SetInt(AnalyticEvent.scoreRangeKey, 0);
		Commands.Tap("RestartButton");
		PlayerPrefs.SetInt("heartFliesTutIndex", 1);
		Commands.Tap(null);
		EngineHost.Run(3.2f);
		RunTests.FallToGameOver();
		// Answering yes opens the store page and sets the rate key to 1.
		Commands.Run("answer yes");
		Assert.True(World.Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=com.brarano.lucy&hl=en"));
		Assert.Equal(1, PlayerPrefs.GetInt(StaticValue.rateKey));
		Assert.Null(AndroidDialog.open);
	}
}
