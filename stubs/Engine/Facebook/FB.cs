// Stand-in for the Facebook SDK for Unity (FB, FBResult, Facebook.HttpMethod). Signs in the test user
// described in stubs/facebook-user.json, or in the file that FB_USER_FILE names, and answers the
// Graph paths the game calls from that user. Prints what it was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; internal set; }
	public string Error { get; internal set; }
	public Texture2D Texture { get; internal set; }
	public override string ToString() { return Error ?? Text; }
}

/// <summary>
/// Each frame advances game time by exactly FrameSeconds times timeScale, so deltaTime never
/// varies. In Unity it follows the real time the previous frame took.
/// </summary>
public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";

	static JsonObject User
	{
		get
		{
			string path = Environment.GetEnvironmentVariable("FB_USER_FILE");
			if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "facebook-user.json");
			return JsonNode.Parse(File.ReadAllText(path)).AsObject();
		}
	}

	static FB() { Singletons.OnReset += Logout; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		Debug.Log("FB.Init");
		// The callback runs at once and onHideUnity is never called. The real SDK finishes Init
		// asynchronously and calls onHideUnity when its dialogs cover the game.
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, FacebookDelegate callback = null)
	{
		JsonObject user = User;
		// Login always succeeds, with no dialog, while the real SDK shows one and can come back
		// cancelled or failed.
		IsLoggedIn = true;
		UserId = (string)user["id"];
		Debug.Log("FB.Login: " + (string)user["name"] + " (" + scope + ")");
		callback?.Invoke(new FBResult { Text = new JsonObject { ["user_id"] = UserId }.ToJsonString() });
	}

	public static void Logout() { IsLoggedIn = false; UserId = ""; }

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		Debug.Log("FB.API " + method + " " + query);
		FBResult result = IsLoggedIn ? Answer(query, method, formData) : new FBResult { Error = "not signed in" };
		callback?.Invoke(result);
	}

	static FBResult Answer(string query, Facebook.HttpMethod method, Dictionary<string, string> formData)
	{
		JsonObject user = User;
		string path = query.TrimStart('/');
		if (path == "me")
			return new FBResult { Text = new JsonObject { ["id"] = UserId, ["name"] = (string)user["name"] }.ToJsonString() };
		if (path.StartsWith("me?fields="))
		{
			JsonObject o = new JsonObject { ["id"] = UserId };
			foreach (string field in path.Substring("me?fields=".Length).Split(','))
				o[field] = user[field]?.DeepClone();
			return new FBResult { Text = o.ToJsonString() };
		}
		if (path == "me/friends")
		{
			JsonArray friends = new JsonArray(user["friends"].AsArray().Select(f => (JsonNode)new JsonObject { ["name"] = (string)f["name"], ["id"] = (string)f["id"] }).ToArray());
			return new FBResult { Text = new JsonObject { ["data"] = friends }.ToJsonString() };
		}
		if (path == "me/picture") return new FBResult { Text = "", Texture = new Texture2D(50, 50) };
		if (path == "me/feed" && method == Facebook.HttpMethod.POST)
		{
			string message = formData != null && formData.TryGetValue("message", out string m) ? m : "";
			Debug.Log("FB feed post by " + (string)user["name"] + ": " + message);
			return new FBResult { Text = new JsonObject { ["id"] = UserId + "_1" }.ToJsonString() };
		}
		return new FBResult { Error = "unknown path " + query };
	}
}
