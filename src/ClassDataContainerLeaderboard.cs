/*
 * Plain data objects that cross the wire to the leaderboard server. ScoreData and LeaderBoardData
 * are serialized to JSON as request bodies. LeaderDataResponseEntity is filled from a reply
 * through Populate. Each request wraps a PlayerInfo with the game ID, and leaderboard requests may
 * also carry a friends list.
 */
using UnityEngine;
using System;
using System.ComponentModel;
using Brarano.Entity;

//1. Callback object for save score 
public class ScoreData : Serializable 
{
	[DefaultValue(null)]
	public PlayerInfo 	playerInfo;	
	public int 			gameID;
};

//3. Callback Object for Request Leaderboard
public class LeaderBoardData : Serializable 
{
	[DefaultValue(null)]
	public PlayerInfo 		playerInfo;	
	public int 				limit;
	public int 				gameID;
	[DefaultValue(null)]
	public FriendsList[] 	friendsList;	
};

public class FriendsList : Serializable 
{
	[DefaultValue(null)]
	public string	friendName;	
	[DefaultValue(null)]
	public string	friendID;	
}


public class PlayerInfo : Serializable 
{	
	[DefaultValue(null)]
	public string 	playerName;	
	[DefaultValue(null)]
	public string 	playerID;	
	/// <summary>
	/// Sent as a number here, but every score that comes back (Player.playerScore,
	/// LBPlayers.playerScore) is a string.
	/// </summary>
	public long 	playerScore;
	[DefaultValue(null)]
	public string 	token;
}

//2.Callback object for back Leaderboard
public class LeaderDataResponseEntity : Serializable 
{
	[DefaultValue(null)]
	public string status;
	[DefaultValue(null)]
	public Player[] players;
}

public class Player : Serializable 
{
	[DefaultValue(null)]
	public string	playerID;
	[DefaultValue(null)]
	public string	playerName;
	/// <summary>
	/// Kept as text: the leaderboard lists show it unchanged, and GetHighscore runs int.Parse on
	/// it.
	/// </summary>
	[DefaultValue(null)]
	public string	playerScore;
}

public class LeaderUserData : Serializable 
{
	[DefaultValue(null)]
	public string status;
	[DefaultValue(null)]
	public LBPlayers[] lbPlayers;
}

public class LBPlayers : Serializable 
{
	[DefaultValue(null)]
	public string	playerID;
	[DefaultValue(null)]
	public string	playerName;
	[DefaultValue(null)]
	public string	playerRank;
	[DefaultValue(null)]
	public string	playerScore;
}
