/*
 * Talks to the leaderboard server and draws the results. PostScore and GetLeaderBoardData build
 * request objects with the current playerID. PostToServer serializes the object to JSON and posts
 * it as form field "json" to the base URL plus a page name. The WaitForRequest coroutine then
 * calls the matching success or error handler. The success handlers parse the reply, raise the
 * public events, rebuild the name and score lists and write them into TextMesh rows. A successful
 * score post triggers a global leaderboard fetch. Callers reach the component through getInstance,
 * which needs Awake to have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Pathfinding.Serialization.JsonFx;

using System.Text;
using Brarano.Entity;

/// <summary>
/// Chooses both the page requested and the pair of callbacks used for the reply.
/// </summary>
public enum LEADERBOARDTYPE {GLOBAL, FB};
public class LeaderBoardController : MonoBehaviour {
	
	/// <summary>
	/// Sent as gameID in every request.
	/// </summary>
	private const int    	gameID     	 	= 1;
	/// <summary>
	/// Sent in every PlayerInfo and replaced by *** in the logged request body.
	/// </summary>
	private const string 	token      		= "YOUR_LEADERBOARD_TOKEN";
	[SerializeField]
	public const string 	serverBaseUrl 	= "http://leaderboard.example/gamingtools/";
	
	/// <summary>
	/// Written by getInstance and copied into every request's PlayerInfo.
	/// </summary>
	private string 			playerID ;
	private Hashtable 		jsonRequestHeaders;
	/// <summary>
	/// Set in Awake. getInstance writes through it, so calling getInstance before any Awake
	/// dereferences null.
	/// </summary>
	private static  LeaderBoardController _instance = null;
	
	
	//----
	private MenuControl mc;
	private string dataString;
	/// <summary>
	/// Row objects indexed in step with the name, score and ID lists. There must be at least as
	/// many rows as players returned, and requests ask for a limit of 20.
	/// </summary>
	public List<Transform> globalListObj = new List<Transform>();
	public List<string> globalNameList = new List<string>();
	public List<string> globalScoreList = new List<string>();
	public List<string> globalIDList = new List<string>();
	
	/// <summary>
	/// Friend rows, indexed in step with friendNameList and friendScoreList, under the same
	/// row-count requirement.
	/// </summary>
	public List<Transform> friendListObj = new List<Transform>();
	public List<string> friendNameList = new List<string>();
	public List<string> friendScoreList = new List<string>();
	
	//----
	
	public event Action<bool> 						DispatchScorePost;
	/// <summary>
	/// Receives the parsed reply with true, or null with false when the request or parsing fails.
	/// </summary>
	public event Action<LeaderDataResponseEntity,bool> 	DispatchGlobalLeaderResponse;
	public event Action<LeaderDataResponseEntity,bool>	DispatchSocialLeaderResponse;

	/// <summary>
	/// PostToServer takes the two ScorePost delegate types for every request, including leaderboard
	/// fetches.
	/// </summary>
	public delegate void DispatchSuccessScorePost(string response); 		
	public delegate void DispatchSuccessLeaderBoardFB(string response); 			
	public delegate void DispatchErrorOnScorePost(string errorMessage); 	
	public delegate void DispatchErrorOnLeaderBoardFB(string errorMessage); 	
	
	
	#region Public Static Method
	public LeaderBoardController (String newPlayerID) {
		playerID = newPlayerID; 
	}

	/// <summary>
	/// Overwrites playerID on the shared instance, so every later request uses the most recent
	/// caller's ID.
	/// </summary>
	public static LeaderBoardController getInstance( String playerID  ) {
		_instance.playerID =playerID;
		return _instance;
	}
	#endregion 
	#region Monobehaviour callback methods
	/// <summary>
	/// The last instance to wake becomes the shared one. The screen is also kept from sleeping.
	/// </summary>
	void Awake () {
		_instance = this;
		Debug.Log("LeaderBoardController Awake");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void OnDestroy () {
		Debug.Log("LeaderBoardController OnDestroy");	
	}
	// Use this for initialization
	void Start () {
		mc = FindObjectOfType<MenuControl>();
	}
	#endregion
	
	/// <summary>
	/// Builds one request asking for 20 entries. FB posts to the friends page with the friend list
	/// attached; anything else posts to the global page. Each branch gets its own reply handlers.
	/// </summary>
	public void GetLeaderBoardData (string newPlayername, long newScore, LEADERBOARDTYPE newLeaderBoardinfo) {
		var objData = new LeaderBoardData()
		{
			gameID 		= gameID,
			playerInfo = new PlayerInfo()
			{
				playerName 	= newPlayername,
				playerID 	= playerID,
				playerScore = newScore,
				token 		= LeaderBoardController.token,
			},
			limit 			= 20,
		};
		
		string subUrl = null;
		
		if (newLeaderBoardinfo == LEADERBOARDTYPE.FB) {
			subUrl = "localleaderboard.jsp";
			
			// Without friend data, friendsList stays null and the request goes out with no
			// friends.
			if (DemoFaceBook.friendsInfo != null && DemoFaceBook.friendsInfo.data != null) {
				// One entry per friend, copying id and name. Three friends give a three-element
				// array.
				objData.friendsList = new FriendsList[DemoFaceBook.friendsInfo.data.Length];
				Debug.Log ("GetLeaderBoardData DemoFaceBook.friendsInfo >> ");
				for (int i = 0; i < DemoFaceBook.friendsInfo.data.Length; i++) {
					objData.friendsList[i] = new FriendsList ();
					objData.friendsList[i].friendID = DemoFaceBook.friendsInfo.data[i].id;
					objData.friendsList[i].friendName = DemoFaceBook.friendsInfo.data[i].name;
				}
			}
			
			Debug.Log("GetLeaderBoardData friend data..." + (objData.friendsList != null ? objData.friendsList.Length : 0));
			
			PostToServer(subUrl, objData, new DispatchSuccessScorePost(OnSuccessFBLeaderBoard), 
				new DispatchErrorOnScorePost(OnFailureFBLeaderBoard));
		} else {
			Debug.Log("GetLeaderBoardData global data...");
			subUrl = "globalleaderboard.jsp";
			
			PostToServer(subUrl, objData, new DispatchSuccessScorePost(OnSuccess), 
			    new DispatchErrorOnScorePost(OnFailure));
		}
			
	}
	
	/// <summary>
	/// Any exception in here leads to the event being raised with null and false. That covers a
	/// failed Populate, a null players array, or a missing GetHighscore component. Because the
	/// success event fires before the lists are built, listeners can receive true and then false
	/// for the same reply.
	/// </summary>
	private void OnSuccess ( string message ) {
		try {
			LeaderDataResponseEntity	localLeaderBoardData = new LeaderDataResponseEntity();	
			localLeaderBoardData.Populate(message);
			if (DispatchGlobalLeaderResponse != null) {
				DispatchGlobalLeaderResponse(localLeaderBoardData,true);
			}

			Debug.Log("data"+localLeaderBoardData.players.Length);
			
			// Cleared first so that a refetch replaces the rows instead of appending to them.
			globalNameList.Clear();
			globalScoreList.Clear();
			globalIDList.Clear();
			
			for (int i = 0; i < localLeaderBoardData.players.Length; i++) {
				globalNameList.Add(localLeaderBoardData.players[i].playerName);
				globalScoreList.Add(localLeaderBoardData.players[i].playerScore);
				globalIDList.Add(localLeaderBoardData.players[i].playerID);
			}
			
			PrintDataOnGlobalLeaderboard();
			
			// Only stores the reply on the GetHighscore component. Nothing here calls
			// GetHighscoreData.
			transform.GetComponent<GetHighscore>().leaderBoardDataList = localLeaderBoardData;
		} catch (Exception e) {
			Debug.Log(e);
			if (DispatchGlobalLeaderResponse != null) {
				DispatchGlobalLeaderResponse(null,false);
			}	
		}
	}
	
	private void OnFailure ( string error ) {
		Debug.Log(error);
		if (DispatchGlobalLeaderResponse != null) {
			DispatchGlobalLeaderResponse(null,false);
		}
	}

	/// <summary>
	/// Same flow as OnSuccess for the friends board, but no IDs are kept, so no row is highlighted.
	/// The raw reply is also appended to StaticValue.testData.
	/// </summary>
	private void OnSuccessFBLeaderBoard ( string message ) {
		Debug.Log(message);
		StaticValue.testData += message;
		try {
			LeaderDataResponseEntity localLeaderBoardData = new LeaderDataResponseEntity();
			localLeaderBoardData.Populate(message);
			Debug.Log("message----------------- : "+message);
			
			if (DispatchSocialLeaderResponse != null) {
				DispatchSocialLeaderResponse(localLeaderBoardData,true);
			}
			
			Debug.Log("data"+localLeaderBoardData.players.Length);
			
			friendNameList.Clear();
			friendScoreList.Clear();
			
			for (int i = 0; i < localLeaderBoardData.players.Length; i++) {
				friendNameList.Add(localLeaderBoardData.players[i].playerName);
				friendScoreList.Add(localLeaderBoardData.players[i].playerScore);
			}
			
			PrintFriendsDataOnLeaderboard();
			
		} catch (Exception e) {
			StaticValue.testData += e.Message;
			if (DispatchSocialLeaderResponse != null) {
				DispatchSocialLeaderResponse(null,false);
			}
		}
	}
	
	private void OnFailureFBLeaderBoard ( string error ) {
		// Error text is appended to StaticValue.testData behind a %%%% marker.
		StaticValue.testData += "%%%%"+error;

		Debug.Log(error);
		if (DispatchSocialLeaderResponse != null) {
			DispatchSocialLeaderResponse(null,false);
		}
	}
	
	/// <summary>
	/// Sends only the game ID and PlayerInfo, with no limit or friends list.
	/// </summary>
	public void PostScore (string newPlayername, long newScore) {
		var objData = new ScoreData()
		{
			gameID 		= gameID,
			playerInfo = new PlayerInfo()
			{
				playerName 	= newPlayername,
				playerID 	= playerID,
				playerScore = newScore,
				token 		= LeaderBoardController.token,
			}
		};
		
		Debug.Log ("postscore.jsp >> "+objData);
		PostToServer ("postscore.jsp", objData, new DispatchSuccessScorePost(OnSuccessScorePost), new DispatchErrorOnScorePost(OnErrorScorePost));
		
	}
	
	private void OnSuccessScorePost (string message) {
		Debug.Log(message);
		if (DispatchScorePost != null) {
			DispatchScorePost(true);
		}
		
		// After every post that returns without a network error, the global board is refetched
		// using FB.UserId and StaticValue.highscore.
		LeaderBoardController leaderboardManager = LeaderBoardController.getInstance(FB.UserId);
		leaderboardManager.GetLeaderBoardData (DemoFaceBook.user_Name, StaticValue.highscore , LEADERBOARDTYPE.GLOBAL);
	}
	
	private void OnErrorScorePost (string errorMessage) {
		Debug.Log(errorMessage);
		if (DispatchScorePost != null) {
			DispatchScorePost(false);
		}
	}

	/// <summary>
	/// Shared sender for every request. The last serialized body is kept in dataString.
	/// </summary>
	private void PostToServer (string methodName, object parameters, DispatchSuccessScorePost response, DispatchErrorOnScorePost error)
	{
		Debug.Log ("-> post on server..."+methodName);
		
		dataString  = JsonWriter.Serialize(parameters);
		Debug.Log("Data String: " + dataString.Replace(token, "***")); 
		
		WWWForm postData = new WWWForm();
		postData.AddField ("json", dataString);

		// A WWW built with a WWWForm sends a POST. For example, PostScore requests the base URL
		// followed by postscore.jsp.
		WWW www = new WWW (LeaderBoardController.serverBaseUrl+methodName,postData);	
		Debug.Log ("url "+www.url);
		StartCoroutine (WaitForRequest (www, response, error));
		
	}
	
	/// <summary>
	/// Waits for the request to finish. On a network error only the error callback runs. Otherwise
	/// the success callback runs first, and only then is the reply scanned for the
	/// neighbouring-player blocks.
	/// </summary>
	private IEnumerator WaitForRequest (WWW www, DispatchSuccessScorePost response, DispatchErrorOnScorePost error) {
		
		yield return www;
		// check for errors
		if (www.error != null) {
			if (error != null) {
				error (www.error);
			}
		} else {
			if (response != null) {
				response(www.text);
				Debug.Log (www.url+" \nwww.text>> "+www.text);
				
				// If the reply is not a JSON object, obj is null and the next line throws after
				// the success callback has already run.
				var obj = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
				
				// Replies without prePlayerInfo, such as score-post replies, stop here and skip
				// the final log.
				if (!obj.ContainsKey("prePlayerInfo")) {
					Debug.Log("for post score below code is not required ");
					yield break;
				}
				
				
				
				// Once prePlayerInfo is present, currPlayerInfo and nxtPlayerInfo are read by
				// indexer too, so a missing key throws KeyNotFoundException.
				List<object> prevPlayerInfo = obj["prePlayerInfo"] as List<object>;
				
				if (prevPlayerInfo.Count > 0) {
					Dictionary<string,object> prevData = prevPlayerInfo[0] as Dictionary<string,object>;
					
					object prevID = prevData["playerID"];
					object prevName = prevData["playerName"];
					object prevRank = prevData["playerRank"];
					object prevScore = prevData["playerScore"];

					// Each block appends rank, name and score in that order, three strings per
					// reply. These StaticValue lists are never cleared here, so repeated fetches
					// keep adding triples.
					StaticValue.prevPlayerLBData.Add(prevRank.ToString());
					StaticValue.prevPlayerLBData.Add(prevName.ToString());
					StaticValue.prevPlayerLBData.Add(prevScore.ToString());
					
					Debug.Log ("previous player --> "+prevID+" = "+prevName+" = "+prevRank+" = "+prevScore);
				}
				
				List<object> curPlayerInfo = obj["currPlayerInfo"] as List<object>;
				if (curPlayerInfo.Count > 0) {
					Dictionary<string,object> curData = curPlayerInfo[0] as Dictionary<string,object>;
					
					object curID 	= curData["playerID"];
					object curName 	= curData["playerName"];
					object curRank 	= curData["playerRank"];
					object curScore = curData["playerScore"];

					StaticValue.curPlayerLBData.Add(curRank.ToString());
					StaticValue.curPlayerLBData.Add(curName.ToString());
					StaticValue.curPlayerLBData.Add(curScore.ToString());
					
					Debug.Log ("curr player --> "+curID+" = "+curName+" = "+curRank+" = "+curScore);
				}
				
				List<object> nxtPlayerInfo = obj["nxtPlayerInfo"] as List<object>;
				if (nxtPlayerInfo.Count > 0) {
					Dictionary<string,object> nxtData = nxtPlayerInfo[0] as Dictionary<string,object>;
					
					object nxtID = nxtData["playerID"];
					object nxtName = nxtData["playerName"];
					object nxtRank = nxtData["playerRank"];
					object nxtScore = nxtData["playerScore"];

					StaticValue.nxtPlayerLBData.Add(nxtRank.ToString());
					StaticValue.nxtPlayerLBData.Add(nxtName.ToString());
					StaticValue.nxtPlayerLBData.Add(nxtScore.ToString());
					Debug.Log ("next player --> "+nxtID+" = "+nxtName+" = "+nxtRank+" = "+nxtScore);
				}
			}
		}
		
		Debug.Log ("global leaderboard : "+www.text);
	}
	
	/// <summary>
	/// Row i shows position i+1, the name and the score. A label whose child object is missing is
	/// skipped. The row whose ID matches PlayerPrefs "id" gets the red plate sprite; other rows
	/// keep whatever sprite they already had.
	/// </summary>
	private void PrintDataOnGlobalLeaderboard () {
		for (int i = 0; i < globalNameList.Count; i++) {
			Transform noTrans = globalListObj[i].FindChild("no");
			if (noTrans != null) {
				noTrans.GetComponent<TextMesh>().text = ""+(i+1);
			}
			
			Transform nameTrans = globalListObj[i].FindChild("name");
			if (nameTrans != null) {
				nameTrans.GetComponent<TextMesh>().text = globalNameList[i];
			}
			
			Transform scoreTrans = globalListObj[i].FindChild("score");
			if (scoreTrans != null) {
				scoreTrans.GetComponent<TextMesh>().text = globalScoreList[i];
			}
			
			if (PlayerPrefs.GetString("id") == globalIDList[i]) {
				globalListObj[i].GetComponent<SpriteRenderer>().sprite = mc.redPlateSprite;
			}
		}
		
		// The menu switches to the leaderboard screen only for a logged-in Facebook user.
		if (FB.IsLoggedIn) {
			mc.mainMenuScreen.SetActive(false);
			mc.leaderboardScreen.SetActive(true);
		}
	}
	
	/// <summary>
	/// Friend rows get position, name and score only. There is no highlight and no screen switch.
	/// </summary>
	private void PrintFriendsDataOnLeaderboard () {
		for (int i = 0; i < friendNameList.Count; i++) {
			Transform noTrans = friendListObj[i].FindChild("no");
			if (noTrans != null) {
				noTrans.GetComponent<TextMesh>().text = ""+(i+1);
			}
			
			Transform nameTrans = friendListObj[i].FindChild("name");
			if (nameTrans != null) {
				nameTrans.GetComponent<TextMesh>().text = friendNameList[i];
			}
			
			Transform scoreTrans = friendListObj[i].FindChild("score");
			if (scoreTrans != null) {
				scoreTrans.GetComponent<TextMesh>().text = friendScoreList[i];
			}
		}
	}
	
	/// <summary>
	/// Walks nested dictionaries recursively, logging each non-dictionary value with its depth and
	/// counting it in count. Lists count as single values. For {"a":1,"b":{"c":2}}, a is logged at
	/// level 0 and c at level 1, and count rises by 2.
	/// </summary>
	private static void ParseJSON(int level, Dictionary<string,object> dictToParse, ref int count) {
		if (dictToParse != null) {
			foreach (var kvp in dictToParse) {
				if (kvp.Value is Dictionary<string,object>) {
					ParseJSON(level + 1, kvp.Value as Dictionary<string,object>, ref count);
				}
				else {
					count++;
					Debug.Log("Level: " + level + ", Key: " + kvp.Key + ", Value: " + kvp.Value.ToString());
				}
			}
		}
	}
}	
