/*
 * Keeps one persistent object that links the player's Facebook account to a Quamenex account and
 * reports game results. getUserInfo reads name, email and id through the Facebook Graph API.
 * APICallback posts them as a sign-up, and WaitForRequest stores the returned status, nick name
 * and user id in PlayerPrefs. UpdateQuamenexScore then sends a result for that stored user id, and
 * WaitForRequestScore keeps the returned points. OnGUI draws all of this as an on-screen overlay
 * every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using System;
using Pathfinding.Serialization.JsonFx;

public class QuamenexManager : MonoBehaviour {

	public static QuamenexManager instance;

	string userName;
	string firstName;
	string email;
	string facebookId;
	string quamenexScore;
    string nickName;
	// Use this for initialization
	void Start () {
		// The first instance becomes the shared one and survives scene loads; any later one
		// removes only its own component.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);
		} else {
			Destroy(this);
		}
	}

	void OnGUI(){

		GUI.skin.label.wordWrap = true;
		GUI.skin.label.normal.textColor = Color.green;
		GUI.skin.label.fontSize = 30;
		// The top half shows the Facebook fields, and the bottom half shows the Quamenex nick
		// name, points and saved user id.
		GUI.Label (new Rect(0,0,Screen.width,Screen.height/2),"Facebook "+userName+"\n"+firstName+"\n"+email+"\n"+facebookId);
		GUI.Label (new Rect(0,Screen.height/2,Screen.width,Screen.height),"Quamenex "+nickName+"\n"+quamenexScore+"\n"+PlayerPrefs.GetString("QuamenexUserId"));
	}
	public void getUserInfo(){
		FB.API ("/me?fields=name,email", Facebook.HttpMethod.GET, APICallback);
	}

	void APICallback(FBResult result){
		if (result.Error == null) {
			Debug.Log(result.Text);
			JSONObject UserInfo = new JSONObject(result.Text);
			userName = UserInfo["name"].str;
			// The first name is the text before the first space, so a two-word name gives its
			// first word. It is sent as both the nick name and the first name.
			firstName = userName.Split(' ')[0];
			email = UserInfo["email"].str;
			facebookId = UserInfo["id"].str;
			string url = "http://rewards.example/rest/appAPI/facebookSignUp";

			// JsonWriter.Serialize writes each value as a quoted, escaped JSON string, while city
			// is sent as a literal empty string.
			string  jsonString = "{\"nick_name\":"+JsonWriter.Serialize(firstName)+",\"first_name\":"+JsonWriter.Serialize(firstName)+",\"email_id\":"+JsonWriter.Serialize(email)+",\"city\":\"\",\"fb_account_id\":"+JsonWriter.Serialize(facebookId)+"}";
			var encoding = new System.Text.UTF8Encoding();
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers.Add("Content-Type", "text/json");
			// Content-Length counts UTF-8 bytes, not characters, so names with non-ASCII letters
			// still match the body length.
			headers.Add("Content-Length", encoding.GetByteCount(jsonString).ToString());	
			WWW www = new WWW(url, encoding.GetBytes(jsonString), headers);
			StartCoroutine(WaitForRequest(www));
			
		} else {
			Debug.Log(result.Error);
		}
	}
	
	IEnumerator<WWW> WaitForRequest(WWW www)
	{
		
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			JSONObject j = new JSONObject(www.text);
			var status  = j["status"];
			string result = status.str;
						  
			Debug.Log(result);
			// On success the account is marked linked. The nickName and firstName locals here hide
			// the fields of the same name, so the overlay's nickName is filled only by
			// WaitForRequestScore.
			if(result == "success"){
				PlayerPrefs.SetInt("QuamenexStatus",1);
				var nick  = j["nick_name"];
				string nickName = nick.str;
				// An empty nick name falls back to the returned first name.
				if(string.IsNullOrEmpty(nickName)){
					var firstName  = j["first_name"];
					nickName = firstName.str;
				}

				PlayerPrefs.SetString("NickName", nickName);
				var uId = j["user_id"];
				// The numeric user id is converted to an int and saved as its decimal text, which
				// UpdateQuamenexScore later reads back.
				int userid = Convert.ToInt32(uId.n);
				string user_id = userid.ToString();
				PlayerPrefs.SetString("QuamenexUserId",user_id);
			}else{
				var msg  = j["message"];
				Debug.Log("Eroor : "+msg);
			}
			

		} 
		else 
		{
			// Any transport error ends here and is only logged; nothing in PlayerPrefs changes.
			Debug.Log("Invalid username or password");
		}    
	}
	
	public void UpdateQuamenexScore(){
		string user_id = PlayerPrefs.GetString ("QuamenexUserId");
		// The timestamp uses the device's local time in the current culture's default format.
		string timestamp = DateTime.Now.ToString();
		string fraprrstring = "1";
		
		// Apart from the user id and timestamp, every field is fixed text, including the points
		// value of "1".
		string jsonString = "{\"user_id\":\""+user_id+"\",\"game_id\":\"1\",\"timestamp\":\""+timestamp+"\",\"game_type_id\":\"2\",\"win_lose_indicator\":\"w\",\"basis_point_id\":\"1\",\"quamenex_points\":\""+fraprrstring+"\",\"second_player_id\":\"1\"}";
		Debug.Log(jsonString);
		
		var encoding = new System.Text.UTF8Encoding();
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "text/json");
		headers.Add("Content-Length", encoding.GetByteCount(jsonString).ToString());
		
		string url = "http://rewards.example/rest/appAPI/gamePerformance";
		WWW www = new WWW(url, encoding.GetBytes(jsonString), headers);
		StartCoroutine(WaitForRequestScore(www));
		
		
	}
	
	IEnumerator WaitForRequestScore(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			JSONObject j = new JSONObject(www.text);
			var status  = j["status"];
			string result = status.str;
			// On success the returned quamenex_points are kept as text for the overlay. The nick
			// name is also reloaded from PlayerPrefs so the overlay can show it.
			if(result == "success"){
				Debug.Log(result);
				var frapees = j["quamenex_points"];
				quamenexScore = frapees.i.ToString();
				Debug.Log(quamenexScore);
				nickName = PlayerPrefs.GetString ("NickName");
				if(string.IsNullOrEmpty(nickName))
					Debug.Log("nickname could not be found");
			}else{
				Debug.Log (result);
			}
			
		} 
		else 
		{
			Debug.Log(www.error);
		}    
	}



}
