/// <summary>
/// Holds fixed strings that name analytics events as readable titles, plus one key for a score
/// range. The class has no behavior, and its static readonly fields are set once when the type is
/// initialized and cannot be reassigned.
/// </summary>
public class AnalyticEvent {

	/// <summary>
	/// Unlike the spaced titles below, this value is lower case with an underscore.
	/// </summary>
	public static readonly string 	scoreRangeKey					= "score_range";
	public static readonly string 	HOME_SCREEN_PLAY				= "Home Screen Play";
	public static readonly string 	GAME_OVER_TO_REPLAY				= "Game Over to Replay";
	public static readonly string 	GAME_OVER_TO_REVIVE				= "Game Over to Revive";
	public static readonly string 	INGAME_HEARTS					= "InGame Hearts";
	public static readonly string 	INGAME_DIAMONDS					= "InGame Diamonds";
	public static readonly string 	INGAME_FIRE_FLY					= "InGame Fire Fly";
	public static readonly string 	REWARD_SCREEN					= "Reward Screen";
	public static readonly string	REWARD_SCREEN_VIDEO				= "Reward Screen Video";
	public static readonly string	REWARD_SCREEN_TAPJOY			= "Reward Screen Tapjoy";
	public static readonly string	MY_LUCY_CLICKED					= "My Lucy Clicked";
	public static readonly string 	LEADER_BOARD_CLICKED			= "Leader Board Clicked";
	public static readonly string 	FACEBOOK_SHARE_CLICKED			= "Facebook Share Clicked";
	public static readonly string 	TWITTER_SHARE_CLICKED			= "Twitter Share Clicked";
	public static readonly string 	MINI_GAME_CLICKED				= "Mini Game Clicked";
	public static readonly string 	MINI_GAME_PLAYED				= "Mini Game Played";
	/// <summary>
	/// EventManager.toMinute turns a seconds count into whole minutes by truncating, so 150.7
	/// seconds becomes 2.
	/// </summary>
	public static readonly	string	GAME_PLAY_DURATION				= "Game Play Duration";
	
}
