/*
 * Drives the Facebook and Twitter share buttons from the main menu and checks the sign-in, the
 * printed post line, the success popup and the diamond reward.
 */
using UnityEngine;
using Xunit;

public class ShareTests
{
	static bool Active(string name) { return World.Obj(name).activeInHierarchy; }

	[Fact]
	public void FacebookShareSignsInPostsThePictureAndPaysTenDiamonds()
	{
		World.Load("MainMenu");
		StaticValue.highscore = 420;
		Commands.Tap("FacebookButton");
		Assert.True(FB.IsLoggedIn);
		Assert.True(Active("FacebookSharePopup"));
		// The share text shows the current high score. Posting prints that score with the 1080x108
		// picture, and closing the success popup adds 10 diamonds (100 → 110).
		Assert.Equal("420", World.Obj("facebookShareTxt").GetComponent<TextMesh>().text);
		Commands.Tap("ShareButton");
		Assert.True(World.Printed("Facebook post: Hey there! I just got 420 (image 1080x108)"));
		Assert.True(Active("ShareSuccessPopup"));
		Commands.Tap("ShareSuccessPopupOkButton");
		Assert.Equal(110, PlayerPrefs.GetInt("diamonds"));
		Assert.Equal("110", World.Obj("diamondsTxt").GetComponent<TextMesh>().text);
		Assert.True(Active("mainMenuScreen"));
		Assert.False(Active("FacebookSharePopup"));
	}

	[Fact]
	public void BackOnTheSharePopupClosesItWithoutPosting()
	{
		World.Load("MainMenu");
		Commands.Tap("FacebookButton");
		// Escape closes the popup, clears isFBShareClicked and posts nothing.
		Commands.Run("key Escape");
		Assert.False(Active("FacebookSharePopup"));
		Assert.False(World.Get<MenuControl>().isFBShareClicked);
		Assert.False(World.Printed("Facebook post:"));
	}

	[Fact]
	public void TwitterShareSignsInPostsAndSignsOutOnTheNextPress()
	{
		World.Load("MainMenu");
		Commands.Tap("TwitterButton");
		Assert.True(Active("TwitterSharePopup"));
		Assert.True(AndroidTwitterManager.instance.IsAuthed);
		Commands.Tap("TwitterShareButton");
		Assert.True(World.Printed("Twitter post: I am playing Lucy In The Sky Of Diamonds (image 1080x108)"));
		Assert.True(Active("ShareSuccessPopup"));
		Commands.Tap("ShareSuccessPopupOkButton");
		// A second press of the Twitter button signs out, so the next post fails and no success
		// popup shows.
		Commands.Tap("TwitterButton");
		Assert.False(AndroidTwitterManager.instance.IsAuthed);
		Assert.True(World.Printed("Twitter: signed out"));
		Commands.Tap("TwitterShareButton");
		Assert.True(World.Printed("Oops! Posting failed."));
		Assert.False(Active("ShareSuccessPopup"));
	}
}
