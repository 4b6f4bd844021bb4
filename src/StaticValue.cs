/*
 * Holds game-wide state as static fields, so every script reads and writes the same values without
 * needing a reference to an instance, and wraps PlayerPrefs for the sound, music and high score
 * settings. Static fields keep their values across scene loads within one session but are not
 * saved; only the PlayerPrefs helpers persist between launches.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticValue : MonoBehaviour {
	//Score checking
	public static int score = 0;
	public static int collectedDiamonds = 0;
    public static int diamonds = 0;
    public static int highscore = 0;
	public static int tickets = 1;
    public static int tempDiamonds = 0;

	/// <summary>
	/// Readonly, so these background dimensions cannot be reassigned at runtime, unlike the plain
	/// static fields around them.
	/// </summary>
	public static readonly int BG_HEIGHT_IN_UNIT=100;
	public static readonly float BG_HEIGHT=19.3f;

	//For booster per run
	public static int lucyLife = 1;
	public static int maxLife = 1;
	public static int maxRedbull = 5;
	public static int maxFirefly = 300;
	public static int maxShield = 1;
	public static int maxCat = 5;
	public static int maxFrog = 5;
	public static int maxApple = 15;
	public static int maxSuperlucy = 5;

	public static int getFreeTickets=0;

	public static bool isGameStart=false;
	public static bool isGameOver = false;

	public static int fireFlyBooster=0;
	/// <summary>
	/// Readonly arrays: the reference cannot change, but any script can still write their elements.
	/// </summary>
	public static readonly int[] FIREFLY_BOOST_DISTANCE={300,400,500,600,800};

	public static readonly int[] REVIVE_COST={100,150,250,300}; 
	public static readonly int[] UPGRADE_COST={500,1500,3000,6000};

    public static int adsIndex = 0;
    public static bool isDiamonds = true;

    public static bool isTicket= true;
	
	public static string zoneID = "rewardedVideoZone";
	public static readonly string rateKey = "rewardedVideoZone";

	public static string userID=string.Empty;
	public static string lUserName=string.Empty;
	public static string data="$";
	public static string testData="$";
	public static List<string> prevPlayerLBData=new List<string>();
	public static List<string> curPlayerLBData=new List<string>();
	public static List<string> nxtPlayerLBData=new List<string>();
	public static int maxFireflyDistance=300;

	public static bool isSlotFireflyWin=false;
	public static bool isSlotLifeWin=false;

	public static int reviveIndex=0;

	public static int sound=1;
	public static int music=1;

	public static bool showHighscoreEffBool=true;

	public static bool isShowAds=false;

	public static bool isSoundOn()
	{
		// GetInt returns 0 for a missing key, so sound reads as off until setSoundOn has stored 1
		// at least once; any stored value other than 1 also counts as off.
		return PlayerPrefs.GetInt ("sound") == 1;
	}

	public static bool isMusicOn()
	{
		return PlayerPrefs.GetInt ("music") == 1;
	}

	public static void setSoundOn()
	{
		PlayerPrefs.SetInt ("sound", 1);
	}

	public static void setSoundOff()
	{
		PlayerPrefs.SetInt ("sound", 0);
	}

	public static void setMusicOn()
	{
		PlayerPrefs.SetInt ("music", 1);
	}

	public static void setMusicOff()
	{
		PlayerPrefs.SetInt ("music", 0);
	}

    public static void setHighScore(int highScore)
    {
        PlayerPrefs.SetInt("highscore", highScore);
    }

    public static int getHighScore()
    {
        // Returns 0 when no high score has been saved yet, otherwise the stored value.
        if (PlayerPrefs.HasKey("highscore"))
        {
            return PlayerPrefs.GetInt("highscore");
        }
        else
            return 0;
    }


}
