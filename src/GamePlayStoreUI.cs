/*
 * In-game store panel that hides the HUD while enabled and shows it again when disabled. Escape
 * closes the upgrade or My Lucy sub-screen if one is open; otherwise it closes the whole store and
 * shows GUIControl's countdown object. Tab buttons switch between the two sub-screens, and other
 * buttons open purchase popups held by GUIControl.
 */
using UnityEngine;

public class GamePlayStoreUI : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the most recently awakened instance; StoreBackButton disables the store
	/// through it.
	/// </summary>
	public static GamePlayStoreUI instance;
	public GameObject hud;

	public GameObject UpgradeScreen;
	public GameObject myLucyScreen;

	void Awake(){
		instance = this;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			onBackButtonPressed ();
		}
	}

	private void onBackButtonPressed ()
	{
		// The upgrade screen is checked first, so if both are open, one Escape closes only it.
		if (UpgradeScreen.activeInHierarchy)
		{
			UpgradeScreen.SetActive (false);
		}
		else if (myLucyScreen.activeInHierarchy)
		{
			myLucyScreen.SetActive (false);
		}
		else
		{
			StoreBackButton ();
		}
	}

	void OnEnable(){
		hud.SetActive (false);
	}
	
	void OnDisable(){
		// OnDisable also runs on destruction, such as scene unload, when hud may already be
		// destroyed.
		if (hud != null) {
			hud.SetActive (true);
		}
	}

	public void StoreBackButton(){
		Debug.Log ("StoreBackButton"); 
		instance.gameObject.SetActive (false);
		GUIControl.instance.countDown.SetActive (true);
	}
	
	
	public void StoreDiamondButton(){
		Debug.Log ("StoreDiamondButton"); 
		GUIControl.instance.StoreBuyDiamondPopup.SetActive (true);
	}
	public void StoreTicketButton(){
		Debug.Log ("StoreTicketButton");	
		GUIControl.instance.StoreBuyTicketPopup.SetActive (true);
	}
	public void storeBuyTicketButton(){
		Debug.Log ("storeBuyTicketButton");
	}
	public void storeFreeTicketButton(){
		Debug.Log ("storeFreeTicketButton");
	}
	public void storeFreeTicketPopupCloseButton(){
		Debug.Log ("storeFreeTicketPopupCloseButton");
	}
	public void storeFreeTicketPopupOkButton(){
		Debug.Log ("storeFreeTicketPopupOkButton");
	}
	public void UpgradeTabButton(){
		Debug.Log ("UpgradeTabButton");
		UpgradeScreen.SetActive(true);
		myLucyScreen.SetActive (false);
	}
	public void myLucyButton()
	{
		Debug.Log ("myLucyButton");
		UpgradeScreen.SetActive (false);
		myLucyScreen.SetActive (true);
		// Only this tab sends an analytics event.
		EventManager.sendEvent(AnalyticEvent.MY_LUCY_CLICKED);
	}
}
