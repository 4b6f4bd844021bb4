// Stand-in for Stan's Android Native plugin: Google Analytics, Google Cloud Messaging, the native
// dialog and message boxes. Each prints what it was asked; the dialog stays open until the start's
// `answer yes|no`.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking() { Debug.Log("Analytics: start tracking"); }
	public void SetTrackerID(string trackerID) { Debug.Log("Analytics: tracker " + trackerID); }
	public void SendView() { Debug.Log("Analytics: view"); }
	public void SendView(string view) { Debug.Log("Analytics: view " + view); }
	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics: event " + category + " / " + action + " / " + label);
	}
	public void SendEvent(string category, string action, string label, long value, string key, string val)
	{
		Debug.Log("Analytics: event " + category + " / " + action + " / " + label + " / " + value);
	}
}

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	public string registrationId { get; private set; }

	/// <summary>Registers this device with the push service: the id is derived from the device and sender.</summary>
	public void RgisterDevice(string senderId)
	{
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier + "/" + senderId));
		registrationId = "gcm-" + Convert.ToHexString(hash, 0, 12).ToLowerInvariant();
		Debug.Log("GCM: registered " + registrationId);
		dispatch("cloud_message_service_registration_recived");
	}
}

public enum AndroidDialogResult { YES, NO, CLOSED }

public class AndroidDialog
{
	/// <summary>The dialog on screen, if any.</summary>
	public static AndroidDialog open { get; private set; }
	public event Action<AndroidDialogResult> OnComplete;
	public string title { get; private set; }

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		Debug.Log("AndroidDialog: " + title + ": " + message + " [" + yes + "] [" + no + "]");
		return open = new AndroidDialog { title = title };
	}

	/// <summary>The player's answer, given by the start.</summary>
	public static void Answer(AndroidDialogResult result)
	{
		AndroidDialog d = open;
		if (d == null) return;
		open = null;
		Debug.Log("AndroidDialog answered " + result);
		d.OnComplete?.Invoke(result);
	}
}

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("AndroidMessage: " + title + ": " + message);
		return new AndroidMessage();
	}
}
