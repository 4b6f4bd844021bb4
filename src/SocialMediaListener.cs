/*
 * Static methods raise matching static events for SDK init, login, user picture, friend list, post
 * success and user name. Each one checks for subscribers first, so a call with none attached is
 * ignored.
 */
using UnityEngine;
using JsonFx.Json;
using System;
using System.Xml.Serialization;

public class SocialMediaListener{

	public delegate void Sdkinit();
	public delegate void SdkLogin(string result);
	
	public static event Sdkinit OnSdkInit;
	public static event SdkLogin OnLogin;

	public static event Action<string> DispatchfriendListOK;
	public static event Action DispatchSuccessMessagePost;
	public static event Action<string> DispatchUserName;
	

	public static void InitEvent()
	{
		if(OnSdkInit != null)
			OnSdkInit();		
	}


	public static void LoginEvent(string result)
	{
		if(OnLogin != null)  {
			// Time.timeScale is reset to 1 only when a login handler exists; with none, the time
			// scale stays as it was.
			Time.timeScale = 1;
			OnLogin(result);
		}
			
	}

	public delegate void userPic (Texture2D tex);
	public static event userPic onUserPic;
	
	public static void UserPic(Texture2D tex)
	{
		if(onUserPic != null)
			onUserPic(tex);
	}

	public static void getFriendList(string friendsInfo){
		if(DispatchfriendListOK!=null)
						DispatchfriendListOK(friendsInfo);
	}
	public static void MessagePostSuccess (){

		if(DispatchSuccessMessagePost!=null)
						DispatchSuccessMessagePost();

		}
	public static void OnUsernameGet (string name){
		if(DispatchUserName!=null)
						DispatchUserName(name);
	}
	

}
