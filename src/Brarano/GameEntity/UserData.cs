/*
 * Plain data holders for leaderboard and user records, all deriving from the Serializable base.
 * PlayerData is the shared record, nested in both LeaderBoardData and UserDetails, while
 * UserBasicInfo carries just a name and id for friend arrays. FriendsInfo is filled from a
 * friend-list string through the inherited Populate, as DemoFaceBook does.
 */
using UnityEngine;
using Brarano.Entity;
using System.ComponentModel;
using System.Collections.Generic;


namespace Brarano.GameEntity
{
	[System.Serializable]
	public class LeaderBoardData : Serializable {
		public PlayerData playerInfo;
		public List<PlayerData> topPlayers;
	}
	[System.Serializable]
	public class PlayerData : Serializable
    {
        [DefaultValue(null)]
        public string name;
        [DefaultValue(null)]
        public string id;
        [DefaultValue(null)]
        public string mailId;
        public int highScore;
    }
    
	[System.Serializable]
    public class UserDetails : Serializable
    {
        [DefaultValue(null)]
        public PlayerData playerInfo;
        [DefaultValue(null)]
        public UserBasicInfo[] friendsList;
    }
    
    
    public class UserBasicInfo : Serializable
    {
        [DefaultValue(null)]
        public string name;
        [DefaultValue(null)]
        public string id;
    }
    
    public class FriendsInfo : Serializable
    {
        [DefaultValue(null)]
        public UserBasicInfo[] data;
    }
}
