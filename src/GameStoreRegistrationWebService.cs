/*
 * Keeps one lasting instance of a component that posts an app-launch form to a fixed stats URL.
 * The form carries the store number, device id, app id, version, free flag and a stored push
 * token. register is a coroutine, so it has to be run through StartCoroutine, and it only logs the
 * outcome.
 */
using UnityEngine;
using System.Collections;

public class GameStoreRegistrationWebService : MonoBehaviour {

	public const string url = "http://appstats.example/gamingtools/applaunched.jsp";
	public static GameStoreRegistrationWebService instance;
	public StoreEnum store;
	public bool isFree;
	public int appId = 1;
	public float appVersion = 1.0f;


	private void Awake()
	{
		// The first instance becomes the shared one and survives scene loads. Later instances
		// remove only this component, not their GameObject.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (instance);
		}
		else
			Destroy (this);
	}

	IEnumerator register()
	{
		int s = (int)store;
		WWWForm form = new WWWForm ();
		form.AddField ("storeId", WWW.EscapeURL(s.ToString ()));
		form.AddField ("deviceId",  SystemInfo.deviceUniqueIdentifier );
		form.AddField ("appId",  WWW.EscapeURL(appId.ToString ()));
		form.AddField ("appVersion",  WWW.EscapeURL(appVersion.ToString ()));
		form.AddField ("isFree",  WWW.EscapeURL(isFree.ToString ()));
		form.AddField (PushNotification.clientTokenKey,  PlayerPrefs.GetString (PushNotification.clientTokenKey));
		WWW www = new WWW (url, form);
		yield return www;
		if (www.error == null) {
			yield return new WaitForEndOfFrame ();
			Debug.Log ("robin GameStoreRegistrationWebService posted sucessfully" + www.text);
		} else {
			Debug.Log ("robin GameStoreRegistrationWebService posted fail" + www.error);
		}
	}

	private void destroy(){

	}
}
