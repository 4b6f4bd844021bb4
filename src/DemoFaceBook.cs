/*
 * Persistent scene object that drives the Facebook score-posting flow. Start keeps one instance
 * across scene loads and gets the Facebook manager from SocialMediaFactory, and OnEnable/OnDisable
 * pair the event subscriptions. When MenuControl raises DispatchPostData, postToServer logs in if
 * needed and starts postUserData. postUserData waits for the user name event, posts the high
 * score, then requests the friend list, whose reply lands in the static friendsInfo.
 */
using UnityEngine;
using System.Collections;
using Brarano.GameEntity;



public class DemoFaceBook : MonoBehaviour {
    const string baseUrl = "http://203.0.113.136:8084/game/";
    ISocialMediaAPI fbmanager;
    UserDetails userInfo;
    LeaderBoardData leaderBoardData;

	string _userName; 
	public static string user_Name; 
	string friends; 
	public static string data;
	
	public static FriendsInfo friendsInfo;
    string messageToFBWALL = "Hey there! I just got";
    string postData;
    string test;
    LeaderBoardController leaderBoardController;

    private static DemoFaceBook instance;

    // Use this for initialization
    void Start () {
		DontDestroyOnLoad(this.gameObject);
        // OnEnable runs before Start, so a duplicate has already subscribed to the events;
        // destroying it here fires OnDisable, which removes those handlers again.
        if (instance == null){
            instance = this;
        }
        else{
            Destroy(this.gameObject);
            return;
        }

		friendsInfo = new FriendsInfo ();
		
		fbmanager = SocialMediaFactory.instance.GetSocialAPI(SOCIALMEDIA.FACEBOOK);
		fbmanager.init();
        userInfo = new UserDetails();
        leaderBoardData = new LeaderBoardData();
       

	}
    private void OnEnable()
    {
		SocialMediaListener.DispatchfriendListOK += HandleDispatchfriendListOK;
		SocialMediaListener.OnLogin += HandleLoginOk;
        MenuControl.DispatchPostData += postToServer;
		SocialMediaListener.DispatchUserName += onGetUserName;
        
    }
    
    private void OnDisable()
    {
		
		SocialMediaListener.DispatchfriendListOK -= HandleDispatchfriendListOK;
		SocialMediaListener.OnLogin -= HandleLoginOk;
       
        MenuControl.DispatchPostData -= postToServer;
		SocialMediaListener.DispatchUserName -= onGetUserName;
        
    }
	private void HandleLoginOk(string result){
	}

	
	/// <summary>
	/// Any exception from Populate is discarded, so a payload it rejects raises no error and
	/// friendsInfo keeps whatever Populate left in it.
	/// </summary>
	private void HandleDispatchfriendListOK(string obj){
		try{
		friendsInfo.Populate(obj);
		}catch(System.Exception){	

			
		}
	}

	public IEnumerator postUserData(string data = null){
		fbmanager.getName();

		// Polls once per frame until onGetUserName stores a name; user_Name is static and not
		// cleared in this class, so later runs skip the wait.
		while(user_Name == null){
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		leaderBoardController = LeaderBoardController.getInstance(FB.UserId) ;
		leaderBoardController.PostScore(user_Name,StaticValue.highscore);
		//get the friend list
		if(fbmanager is IGetFriendList){
			IGetFriendList fbFriendList = fbmanager as IGetFriendList;
			fbFriendList.getFriendsIds();
		}
	}
	//==========================================================================================================================
	//	FUNCTION TO POSST TO SERVER
	//	INPUTS : NONE
	//	RETURN : NONE
	//==========================================================================================================================
    void postToServer()
    {
        if (!FB.IsLoggedIn)
        {
            test += "login";
            try
            {
                fbmanager.login();
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.Log("eeror while login" + e);
            }
        }
        // The coroutine starts right away even when login was only just requested, since
        // postUserData waits for the name rather than for login.
        StartCoroutine(postUserData());
        
    }
	
	//==========================================================================================================================
	//	FUNCTION TO POST THE MESSAGE
	//	INPUTS : MESSAGE--->String data of message
	//	RETURN : NONE
	//==========================================================================================================================
    IEnumerator WaitForDataPost(string message)
    {
        // Checks once per frame, so the message goes out on the first frame after FB reports a
        // login.
        while (!FB.IsLoggedIn)
        {
            yield return null;
        }
        fbmanager.sendMessage(message);
    }

  
	
	//==========================================================================================================================
	//	FUNCTION TO GET THE USER NAME
	//	INPUTS : NAME
	//	RETURN : NONE
	//==========================================================================================================================
    void onGetUserName(string name)
    {
        test += "OnGetUserName "+name;
        user_Name = name;
    }

    void OnDestroy() {
        Debug.Log("DemoFaceBook OnDestroy ");
    }

}
