/*
 * Connects to Twitter through AndroidTwitterManager and posts a screenshot cropped to the screen
 * strip covered by a sprite. Awake attaches four callbacks and then calls Init; the init and auth
 * callbacks set the static IsAuthenticated flag, which ConnectToTwitter uses to choose between
 * signing in and logging out. TwitterScreenShot measures the strip into startH and endH before the
 * coroutine reads those pixels.
 */
using UnityEngine;
using System.Collections;

public class twitterControl : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares these flags and they outlive this object.
	/// </summary>
	static bool IsUserInfoLoaded  = false;
	static bool IsAuthenticated = false;
	public SpriteRenderer sprite;
    int startH;
    int endH;
	
	void Awake() {
		// Handlers are attached before Init, so a result raised by Init reaches them.
		AndroidTwitterManager.instance.OnTwitterInitedAction += OnTwitterInitedAction;
		AndroidTwitterManager.instance.OnPostingCompleteAction += OnPostingCompleteAction;
		AndroidTwitterManager.instance.OnUserDataRequestCompleteAction += OnUserDataRequestCompleteAction;
		AndroidTwitterManager.instance.OnAuthCompleteAction += OnAuthCompleteAction;
		AndroidTwitterManager.instance.Init();
	}

	
	public void ConnectToTwitter() {
		if(!IsAuthenticated) {
			AndroidTwitterManager.instance.AuthenticateUser();
		} else {
			LogOut();
		}
	}
	


	public void TwitterScreenShot() {
        checkDeviceWidth();
		StartCoroutine(PostScreenshot());
	}


	private IEnumerator PostScreenshot() {
		// ReadPixels must wait until the frame has finished rendering, or it may capture an
		// incomplete image.
		yield return new WaitForEndOfFrame();
		// endH is a height, not a top edge: a sprite spanning screen y 200 to 800 gives startH 200
		// and endH 600.
		Texture2D tex = new Texture2D(Screen.width, endH, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect(0, startH, Screen.width, endH), 0, 0);
		
		tex.Apply ();
		AndroidTwitterManager.instance.Post( "I am playing Lucy In The Sky Of Diamonds" , tex);
		Destroy(tex);

	}
	
	
	private void LogOut() {
		IsUserInfoLoaded = false;
		IsAuthenticated = false;	
		
		AndroidTwitterManager.instance.LogOut();
	}	
	
	
	
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------
	
	private  void OnUserDataRequestCompleteAction (TWResult result) {
		if(result.IsSucceeded) {
			IsUserInfoLoaded = true;
			
			//Requesting user profile image;
			AndroidTwitterManager.instance.userInfo.LoadProfileImage();
			AndroidTwitterManager.instance.userInfo.LoadBackgroundImage();

		} else {
			Debug.Log("Opps, user data load failed, something was wrong");
		}
	}
	
	private void OnTwitterInitedAction(TWResult result) {
		// A session that is already signed in at startup counts as authenticated without asking
		// the user again.
		if(AndroidTwitterManager.instance.IsAuthed) {
			OnAuth();
		}	
		

	}
	
	private void OnPostingCompleteAction (TWResult result) {
		if(result.IsSucceeded) {
			Debug.Log("Congrats. You just posted something to Twitter!");
			MenuControl mc = FindObjectOfType<MenuControl>();
			mc.ShareSuccessPopup.SetActive(true);
		} else {
			Debug.Log("Oops! Posting failed. Something went wrong.");
		}
	}
	
	
	private void OnAuthCompleteAction(TWResult result) {
		if(result.IsSucceeded) {
			OnAuth();
		}
	}
	
	private void OnAuth() {		
		IsAuthenticated = true;
	}

    public void checkDeviceWidth()
    {
        // Projects the sprite's world-space bounds into screen pixels; only the y values are used.
        startH = System.Convert.ToInt32(Camera.main.WorldToScreenPoint(sprite.renderer.bounds.min).y);       
        endH = (System.Convert.ToInt32(Camera.main.WorldToScreenPoint(sprite.renderer.bounds.max).y) - startH);
    }
}
