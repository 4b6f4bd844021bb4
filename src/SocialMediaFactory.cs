/*
 * Hands out social media API objects from one static dictionary, so each platform maps to a single
 * instance for the whole program. The indexer just forwards to GetSocialAPI, and additems adds a
 * key only when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SocialMediaFactory
{
	private static Dictionary<SOCIALMEDIA, ISocialMediaAPI> SocialMedia = new Dictionary<SOCIALMEDIA, ISocialMediaAPI>();
	//singleton factory
	private static SocialMediaFactory _instance;
	
	private SocialMediaFactory(){}
	
	static SocialMediaFactory()
	{
		_instance = new SocialMediaFactory();
	}
	
	public static SocialMediaFactory instance
	{
		get{
			return _instance;
		}
	}
	
	public ISocialMediaAPI this[SOCIALMEDIA media]
	{
		get{
			return GetSocialAPI(media);
		}
	}
	
	public ISocialMediaAPI GetSocialAPI(SOCIALMEDIA media)
	{
		ISocialMediaAPI _temp = null;
		switch(media)
		{
		case SOCIALMEDIA.FACEBOOK:
			// The first FACEBOOK request creates a FacebookManager and stores it; every later
			// request finds the key and returns that same object.
			_temp = SocialMedia.ContainsKey(media)?SocialMedia[media]:new FacebookManager();	
			break;
		// For TWITTER _temp stays null, so null is stored and returned.
		case SOCIALMEDIA.TWITTER:
			break;
		}
		SocialMedia.additems<SOCIALMEDIA,ISocialMediaAPI>(media,_temp);
		return _temp;
		
	}
	
}

public static class DictionaryExtension
{
	public static void additems<T,U>(this Dictionary<T,U> dict, T item, U itemValue){
		if(!dict.ContainsKey(item))
		dict.Add(item,itemValue);
		else{
			new System.Exception("u want to add item that already present in dictionary");
		}
	}
	
	public static void removeItems<T,U>(this Dictionary<T,U> dict, T item){
		
		if(dict.ContainsKey(item))
		dict.Remove(item);
		else{
			new System.Exception("item u wan to add to this is not present in dictionary");
		}
		
		
	}
}
