using UnityEngine;

public class AlertDialog : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DialogPopUp();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Dialog box to ask users if they would like to rate our app on the store.
	void DialogPopUp()
	{
		AndroidDialog dialog = AndroidDialog.Create("Rate Us", "Please rate us on Google Play!!", "Rate Now", "Not Now");
		dialog.OnComplete += OnDialogClose;
	}

	void OnDialogClose(AndroidDialogResult result) {
		// Results without a case fall through to the destroy below.
		switch(result) {
		case AndroidDialogResult.YES:
			Debug.Log("Yes button pressed"); // Opens the URL to our app in the Google Play Store if the user pressed yes in the dialog.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.brarano.lucy&hl=en");
			// The rate flag is stored only on YES; any other result leaves the key unset.
			PlayerPrefs.SetInt(StaticValue.rateKey, 1);
			break;
			
		case AndroidDialogResult.NO:
			Debug.Log("No button pressed"); // Do nothing if the user pressed no.
			break;
		}
		// Removes only this component, not its GameObject, after either button so the handler
		// cannot run a second time.
		Destroy (this);
	}
}
