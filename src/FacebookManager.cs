using UnityEngine;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;


/// <summary>
/// Wraps the Facebook SDK. Every FB.API result is delivered through SocialMediaListener events, not
/// through return values.
/// </summary>
public class FacebookManager : IGetFriendList, ISocialMediaAPI,IPhotoPicker
{
	public static Texture userPic;
	
	//Call this for getting the username of the user
	public string getName()
	{
		
		if (!FB.IsLoggedIn)
		{
			Debug.Log ("user is not login to fb");
			return null;
		}
		// FB.API is asynchronous, so a logged-in call returns string.Empty before the callback
		// runs. The name arrives via OnUsernameGet.
		string name = string.Empty;
		FB.API ("me",HttpMethod.GET,delegate (FBResult result) {
		    try{
		        // A non-object response or a missing "name" or "id" key throws inside this try,
		        // and then OnUsernameGet is not raised.
		        var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
		        string userName = dict["name"] as string;
		        string userid = dict["id"] as string;
		     StaticValue.userID = userid;
		        
            
            PlayerPrefs.SetString("id", userid);   
		        Debug.Log("user name :-> "+userName);
		        Debug.Log("user id : "+userid);
		        StaticValue.lUserName = userName;
		        SocialMediaListener.OnUsernameGet(userName);
		        
		        // If the scene has no GetHighscore, or its list is not loaded yet, this throws. The
		        // exception is caught after the name event, so the score is still posted.
		        GetHighscore g_highscore = Object.FindObjectOfType<GetHighscore>();
		        g_highscore.GetHighscoreData(g_highscore.leaderBoardDataList);
                Debug.Log("size : "+g_highscore.leaderBoardDataList.players.Length);
            }catch(System.Exception e){
                name = "erroe";
                Debug.Log(e);
            }
       
        },(Dictionary<string, string>)null);

		return name;
	}

	public Texture2D GetImage()
	{
      getName();
		if(!FB.IsLoggedIn)
		{
			Debug.Log("user is not login to fb");
			return null;
		}
	  // Returns null before the callback runs. The picture is delivered via
	  // SocialMediaListener.UserPic.
	  Texture2D playerPic = null;
		FB.API("me/picture",HttpMethod.GET,delegate(FBResult result){
			Debug.Log("the result we got"+result);
			playerPic = result.Texture;
			SocialMediaListener.UserPic(playerPic);
		},(Dictionary<string, string>)null);
		return playerPic;
	}

    public void init()
    {
        FB.Init(delegate ()
        {
            SocialMediaListener.InitEvent();
            Debug.Log("FB SDK init sucessfully");
		},delegate (bool isGameshown){
            Debug.Log("Is game showing? " + isGameshown);
        });
    }
    
    public void login()
    {
		FB.Login("email,publish_actions,read_friendlists,user_friends", delegate (FBResult result){
			if (!FB.IsLoggedIn) {
				Debug.Log("login failed " + result);
				return;
			}
			// GetImage also calls getName, so one login triggers both the name and the picture
			// events.
			IPhotoPicker fb_manager = (IPhotoPicker)SocialMediaFactory.instance[SOCIALMEDIA.FACEBOOK];
			userPic = fb_manager.GetImage();
            Debug.Log("Sucessfully login"+result);
            SocialMediaListener.LoginEvent(result.ToString());
			
        });
    }
    
    public void sendMessage(string message)
    {
        Dictionary<string, string> inputMsg = new Dictionary<string, string>();
        inputMsg.Add("message", message);
		FB.API ("me/feed", HttpMethod.POST, delegate(FBResult result) {
			// Only a result without an error raises the success event. Failures raise nothing.
			if(result.Error == null){
                SocialMediaListener.MessagePostSuccess();
			}
		}, inputMsg);
    }
    
    public void sendInvite()
    {
    }
	public void getFriendsIds()
    {
		string friendsData = null;
        FB.API("me/friends",HttpMethod.GET,delegate(FBResult result){
			friendsData = result.Text;
            SocialMediaListener.getFriendList(friendsData);
        });
    }
	
}
