/*
 * The Intro scene plays the logo movie, and a tap loads the main menu only once the tap prompt has
 * appeared, about five seconds in; an earlier tap loads nothing.
 */
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void MoviePlaysThenTheTapPromptLoadsTheMainMenu()
	{
		World.Load("Intro");
		Assert.True(World.Printed("Handheld.PlayFullScreenMovie: logo_03.mp4"));
		EngineHost.Run(5);
		Assert.True(World.Obj("tapText").activeSelf);
		Commands.Tap(null);
		EngineHost.Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ATapBeforeThePromptLoadsNothing()
	{
		World.Load("Intro");
		EngineHost.Run(2);
		Commands.Tap(null);
		EngineHost.Run(1);
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.False(World.Obj("loadingTxt").activeSelf);
	}
}
