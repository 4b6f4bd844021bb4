using UnityEngine;

public class PushNotification : MonoBehaviour {

	public static string clientTokenKey	= "clientToken";

	void Awake() { // Handles push notifications
		SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_service_registration_failed", OnRegFailed);
		SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_service_registration_recived", OnRegistered);
		SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_loaded",OnMessageLoaded);
	}

	void OnDestroy() {
		SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_service_registration_failed", OnRegFailed);
		SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_service_registration_recived", OnRegistered);
		SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_loaded",OnMessageLoaded);
	}
	
	void Start () {

		// A device token is requested only when none is stored; otherwise the stored token is sent
		// to the game server again on every start.
		if (!PlayerPrefs.HasKey(clientTokenKey)) {
			Reg ();
		} else {
			registerOnGameServer();
		}
	}

	// Register for the GCM push notifications with our sender id.
	void Reg() {
		SA_Singleton<GoogleCloudMessageService>.instance.RgisterDevice("YOUR_GCM_SENDER_ID");
	} 

	void OnRegFailed() {

	}

	void OnNotificationIdLoaded(int notificationid) {
	}

	void OnRegistered() { // On registering save the client token to the player prefs and pass it to the game server.
		// Saved before the server call, so later launches skip device registration whatever that
		// call does.
		PlayerPrefs.SetString (clientTokenKey, SA_Singleton<GoogleCloudMessageService>.instance.registrationId);
		registerOnGameServer ();
	}

	void OnMessageLoaded() {
		
	}

	void registerOnGameServer() { // Register on the game server to receive push notifications using the client token obtained.
		// Started by name, so a coroutine method named "register" must exist on that instance.
		GameStoreRegistrationWebService.instance.StartCoroutine("register");
	}

}
