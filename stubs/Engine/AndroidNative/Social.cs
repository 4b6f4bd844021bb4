// Stand-in for Stan's Android Native plugin: the Twitter manager (AndroidTwitterManager, TWResult)
// and SPFacebook. Both sign the user in and accept the post, printing the message and the image
// size, and answer through their events.
using System;
using UnityEngine;

public class TWResult
{
	public bool IsSucceeded { get; private set; }
	public TWResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class TwitterUserInfo
{
	public void LoadProfileImage() { Debug.Log("Twitter: profile image loaded"); }
	public void LoadBackgroundImage() { Debug.Log("Twitter: background image loaded"); }
}

public class AndroidTwitterManager : SA_Singleton<AndroidTwitterManager>
{
	public Action<TWResult> OnTwitterInitedAction = delegate { };
	public Action<TWResult> OnAuthCompleteAction = delegate { };
	public Action<TWResult> OnUserDataRequestCompleteAction = delegate { };
	public Action<TWResult> OnPostingCompleteAction = delegate { };
	public bool IsAuthed { get; private set; }
	public TwitterUserInfo userInfo = new TwitterUserInfo();

	public void Init() { OnTwitterInitedAction(new TWResult(true)); }

	public void AuthenticateUser()
	{
		// No dialog is shown, and signing in never fails or is cancelled; the real plugin can
		// report either.
		IsAuthed = true;
		Debug.Log("Twitter: signed in");
		OnAuthCompleteAction(new TWResult(true));
		OnUserDataRequestCompleteAction(new TWResult(true));
	}

	public void Post(string status, Texture2D texture)
	{
		Debug.Log("Twitter post: " + status + " (image " + texture.width + "x" + texture.height + ")");
		OnPostingCompleteAction(new TWResult(IsAuthed));
	}

	public void LogOut() { IsAuthed = false; Debug.Log("Twitter: signed out"); }
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public static bool IsLoginRequestSent;
	public Action<FBResult> OnAuthCompleteAction = delegate { };
	public Action<FBResult> OnPostingCompleteAction = delegate { };
	public bool IsLoggedIn { get { return FB.IsLoggedIn; } }

	public void Login()
	{
		IsLoginRequestSent = true;
		FB.Login("publish_actions", result => OnAuthCompleteAction(result));
	}

	public void Logout() { FB.Logout(); Debug.Log("SPFacebook: signed out"); }

	public void PostImage(string caption, Texture2D image)
	{
		Debug.Log("Facebook post: " + caption + " (image " + image.width + "x" + image.height + ")");
		OnPostingCompleteAction(new FBResult { Text = "{\"id\":\"" + FB.UserId + "_2\"}" });
	}
}
