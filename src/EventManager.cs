using UnityEngine;

public class EventManager : MonoBehaviour
{
	/// <summary>
	/// Every event is sent under this one category.
	/// </summary>
	static string category = "Global";
	static EventManager instance;
	public static float gamePlayStartTime;	// Start time for when we enter the gameplay scene.

	void Awake (){
		// Only the first instance survives scene loads and starts tracking; any later copy removes
		// its own component.
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(instance);
			startTracking ();
			setTrackerID("UA-XXXXXXXX-X"); // Analytics tracker ID for tracking within the app.
		}
		else {
			Destroy (this);
		}
	}
	
	void Start() {
		setView("Lucy In The Sky Of Diamonds"); // Sets the screen to show gameplay analytics in the google analytics console.
	}

	public static void startTracking() { // Starts tracking the app within google analytics.
		SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();
	}

	public static void setTrackerID(string trackerID) { // Sets the tracker ID used within the app.
		SA_Singleton<AndroidGoogleAnalytics>.instance.SetTrackerID(trackerID);
	}

	public static void setView(string view) { // Set the title for the analytics screen.
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(view);
	}
	public static void setView() { // Send the view.
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendView();
	}

	public static void sendEvent(string action) { // Event to send when tracking.
		// The action is sent with an empty label.
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(category, action, string.Empty);
	}

	public static void sendEvent(string action, string label) {
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(category, action, label);
	}

	public static void sendEvent(string action, string label, long value, string key, string val) {
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(category, action, label, value, key, val);
	}

	public static int toMinute(float seconds) { // Converts the seconds to minutes played for a better show in analytics.
		// The cast binds before the division, so this is whole-minute integer division: 179.9 s
		// becomes 179, and 179 / 60 = 2.
		return (int)seconds/60;
	}
	
}
