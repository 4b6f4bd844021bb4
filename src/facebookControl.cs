using UnityEngine;
using System.Collections;

/// <summary>
/// Facebook sign-in and screenshot share over the SPFacebook plugin, in the manner of twitterControl.
/// </summary>
public class facebookControl : MonoBehaviour
{
	public SpriteRenderer sprite;
	int startH;
	int endH;

	void Awake() {
		SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += OnAuthCompleteAction;
		SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction += OnPostingCompleteAction;
	}

	void OnDestroy() {
		SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction -= OnAuthCompleteAction;
		SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction -= OnPostingCompleteAction;
	}

	/// <summary>
	/// Acts as a toggle: signs in when signed out, otherwise signs out.
	/// </summary>
	public void Connect() {
		if (!SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
			SA_Singleton<SPFacebook>.instance.Login();
		} else {
			SA_Singleton<SPFacebook>.instance.Logout();
		}
	}

	public void PostScreehShot() {
		startH = System.Convert.ToInt32(Camera.main.WorldToScreenPoint(sprite.renderer.bounds.min).y);
		endH = (System.Convert.ToInt32(Camera.main.WorldToScreenPoint(sprite.renderer.bounds.max).y) - startH);
		StartCoroutine(PostScreenshot());
	}

	private IEnumerator PostScreenshot() {
		// ReadPixels must run after the frame is rendered.
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, endH, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, startH, Screen.width, endH), 0, 0);
		tex.Apply();
		SA_Singleton<SPFacebook>.instance.PostImage("Hey there! I just got " + StaticValue.highscore, tex);
		Destroy(tex);
	}

	private void OnAuthCompleteAction(FBResult result) {
		MenuControl mc = FindObjectOfType<MenuControl>();
		if (result.Error == null && mc != null && mc.isFBShareClicked) {
			mc.FacebookSharePopup.SetActive(true);
		}
	}

	private void OnPostingCompleteAction(FBResult result) {
		if (result.Error == null) {
			FindObjectOfType<MenuControl>().ShareSuccessPopup.SetActive(true);
		}
	}
}
