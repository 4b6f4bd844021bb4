/*
 * Fills one shared four-tier achievement panel with the data of whichever achievement method is
 * called. Each public method swaps in that achievement's title, name and icon sprites, writes four
 * goal headings, then divides one progress counter by four goals to get four fractions. Counters
 * come from PlayerPrefs integer keys or from the StaticValue fields diamonds and score. Each
 * fraction drives a bar's X scale, a whole-number percentage label and a checkmark. The methods
 * share only the serialized references, so whichever one ran last decides what the panel shows,
 * and none of them needs another to run first.
 */
using UnityEngine;

public class AchievementControl : MonoBehaviour
{
    /// <summary>
    /// Bar n belongs to tier n. Its localScale is rewritten to (fraction, 1, 1) on every call, so
    /// the bar widens from wherever its pivot sits, and any Y or Z scale set in the editor is reset
    /// to 1.
    /// </summary>
    public Transform progressBar1, progressBar2, progressBar3, progressBar4;
    /// <summary>
    /// Goal text for tiers 1 to 4. Some headings contain \n so they span two lines in the TextMesh.
    /// </summary>
    public TextMesh heading1, heading2, heading3, heading4;
    /// <summary>
    /// Percentage labels: a truncated whole percent below the goal, and the fixed string "100%" at
    /// or above it.
    /// </summary>
    public TextMesh percent1, percent2, percent3, percent4;
    /// <summary>
    /// Each checkmark is switched on or off on every call, so the state left by a previously shown
    /// achievement never carries over.
    /// </summary>
    public GameObject checkmark1,checkmark2,checkmark3,checkmark4;

    /// <summary>
    /// titleIcon and titleName take one sprite each per achievement. icon1 to icon4 all take the
    /// same achIcon entry, so the four rows differ only in text and progress.
    /// </summary>
    public SpriteRenderer titleIcon, titleName, icon1, icon2, icon3, icon4;
	/// <summary>
	/// The three sprite arrays are read in parallel, one index per method, from 0 through 11. If
	/// the inspector leaves fewer than twelve entries, the method using a missing index throws
	/// IndexOutOfRangeException on its first assignment, before any text or bar changes.
	/// </summary>
	public Sprite[] achTitleIcon = new Sprite[12];
	public Sprite[] achName = new Sprite[12];
	public Sprite[] achIcon = new Sprite[12];

    public int cur = 100;
    public GameObject achievementPopupScreen;
	void Start()
	{
	}

	/// <summary>
	/// Tiers are 500, 2500, 5000 and 10000 diamonds, read from StaticValue.diamonds at the moment
	/// of the call. The panel is a snapshot and changes again only when one of these methods runs.
	/// </summary>
	public void DiamondJunkie()
	{
		//Diamond Junkie
		titleIcon.sprite = achTitleIcon [0];
		titleName.sprite = achName [0];
		icon1.sprite = achIcon [0];
		icon2.sprite = achIcon [0];
		icon3.sprite = achIcon [0];
		icon4.sprite = achIcon [0];

		// The headings are fixed strings kept separate from the divisors below. If a goal changes,
		// both the heading and the divisor must change, or the label and the bar will disagree.
		heading1.text = "Collect 500 Diamonds";
		heading2.text = "Collect 2500 Diamonds";
		heading3.text = "Collect 5000 Diamonds";
		heading4.text = "Collect 10000 Diamonds";

		// Casting to float before dividing is what makes partial progress visible, because integer
		// division would give 0 for any count below the goal. For example, 1250 diamonds gives
		// 2.5, 0.5, 0.25 and 0.125.
		float achieve1 = (float)StaticValue.diamonds / 500;
		float achieve2 = (float)StaticValue.diamonds / 2500;
		float achieve3 = (float)StaticValue.diamonds / 5000;
		float achieve4 = (float)StaticValue.diamonds / 10000;

		// Writes only the first tier's fraction to the Unity console; the other three are not
		// logged.
		Debug.Log ("ach 1 " + achieve1);
		// At 1 or more, the bar is pinned to full width. This keeps a count like 1250 against 500
		// (2.5) from stretching the bar to two and a half times its width.
		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			// Below the goal, the raw fraction becomes the X scale, so 0.5 draws a half-width bar
			// and a count of 0 gives a zero-width bar.
			progressBar1.localScale = new Vector3(achieve1,1,1);
			// The int cast truncates toward zero rather than rounding. For 0.125, 12.5 prints as
			// "12%", and a count one short of a 500 goal reads "99%", so "100%" only ever comes
			// from the branch above.
			int a = (int)(achieve1 * 100);
			percent1.text = a.ToString() + "%";
			checkmark1.SetActive (false);
		}

		// Tier 2 with 1250 diamonds: 1250 / 2500 = 0.5, so a half-width bar, "50%" and no
		// checkmark.
		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
			int a = (int)(achieve2 * 100);
			percent2.text = a.ToString() + "%";
			checkmark2.SetActive (false);
		}

		// Tier 3 with 1250 diamonds: 0.25 gives a quarter-width bar and "25%".
		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
			int a = (int)(achieve3 * 100);
			percent3.text = a.ToString() + "%";
			checkmark3.SetActive (false);
		}

		// Tier 4 with 1250 diamonds: 0.125 gives an eighth-width bar, "12%" after truncation, and
		// the checkmark is hidden.
		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Tiers are 10, 25, 50 and 100 visits. With 30 visits the fractions are 3.0, 1.2, 0.6 and 0.3,
	/// so the first two tiers show full with checkmarks, the third shows 60% and the fourth 30%.
	/// </summary>
	public void JungleExplorer()
	{
		//Jungle Explorer
		titleIcon.sprite = achTitleIcon [1];
		titleName.sprite = achName [1];
		icon1.sprite = achIcon [1];
		icon2.sprite = achIcon [1];
		icon3.sprite = achIcon [1];
		icon4.sprite = achIcon [1];

		heading1.text = "Visit Forest 10 Times";
		heading2.text = "Visit Forest 25 Times";
		heading3.text = "Visit Forest 50 Times";
		heading4.text = "Visit Forest 100 Times";
		// PlayerPrefs.GetInt returns 0 for a key that was never written, so before the first
		// recorded visit all four bars are empty at "0%". The key must match the code that
		// increments it exactly, because a mismatch reads 0 instead of failing.
		int forest = PlayerPrefs.GetInt ("forestIndex");
		float achieve1 = (float)forest / 10;
		float achieve2 = (float)forest / 25;
		float achieve3 = (float)forest / 50;
		float achieve4 = (float)forest / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Uses the same 10, 25, 50 and 100 ladder as the forest counter, reading its own key. With 5
	/// visits the fractions are 0.5, 0.2, 0.1 and 0.05, shown as 50%, 20%, 10% and 5% with no
	/// checkmarks.
	/// </summary>
	public void QueenOfTheSky()
	{
		//Queen of the Sky
		titleIcon.sprite = achTitleIcon [2];
		titleName.sprite = achName [2];
		icon1.sprite = achIcon [2];
		icon2.sprite = achIcon [2];
		icon3.sprite = achIcon [2];
		icon4.sprite = achIcon [2];

		heading1.text = "Visit Sky 10 Times";
		heading2.text = "Visit Sky 25 Times";
		heading3.text = "Visit Sky 50 Times";
		heading4.text = "Visit Sky 100 Times";
		// A missing key again yields 0 and empty bars rather than an error.
		int visit = PlayerPrefs.GetInt ("skyIndex");
		float achieve1 = (float)visit / 10;
		float achieve2 = (float)visit / 25;
		float achieve3 = (float)visit / 50;
		float achieve4 = (float)visit / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Same 10, 25, 50 and 100 ladder on its own PlayerPrefs key. With 100 visits the fractions are
	/// 10, 4, 2 and exactly 1.0, and because the test is &gt;= rather than &gt;, all four tiers
	/// show as complete.
	/// </summary>
	public void SpacedOut()
	{
		//Spaced Out
		titleIcon.sprite = achTitleIcon [3];
		titleName.sprite = achName [3];
		icon1.sprite = achIcon [3];
		icon2.sprite = achIcon [3];
		icon3.sprite = achIcon [3];
		icon4.sprite = achIcon [3];

		heading1.text = "Visit Space 10 Times";
		heading2.text = "Visit Space 25 Times";
		heading3.text = "Visit Space 50 Times";
		heading4.text = "Visit Space 100 Times";
		// This counter is separate from the forest and sky counters, so each panel reflects only
		// its own area.
		int visit = PlayerPrefs.GetInt ("spaceIndex");
		float achieve1 = (float)visit / 10;
		float achieve2 = (float)visit / 25;
		float achieve3 = (float)visit / 50;
		float achieve4 = (float)visit / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}


	/// <summary>
	/// Goals are 10, 25, 50 and 100 escapes, and the headings break onto a second line. With 40
	/// escapes the fractions are 4.0, 1.6, 0.8 and 0.4, giving two checkmarks, then 80% and 40%.
	/// </summary>
	public void BrodyLicious()
	{
		//Brodylicious
		titleIcon.sprite = achTitleIcon [4];
		titleName.sprite = achName [4];
		icon1.sprite = achIcon [4];
		icon2.sprite = achIcon [4];
		icon3.sprite = achIcon [4];
		icon4.sprite = achIcon [4];

		heading1.text = "Escape from the Shark\n10 Times";
		heading2.text = "Escape from the Shark\n25 Times";
		heading3.text = "Escape from the Shark\n50 Times";
		heading4.text = "Escape from the Shark\n100 Times";
		// Reads the shark counter. Only the PlayerPrefs key and the headings distinguish this
		// method from the other escape panels.
		int visit = PlayerPrefs.GetInt ("sharkIndex");
		float achieve1 = (float)visit / 10;
		float achieve2 = (float)visit / 25;
		float achieve3 = (float)visit / 50;
		float achieve4 = (float)visit / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Goals are 10, 25, 50 and 100 escapes from its own counter. With 75 escapes the fractions are
	/// 7.5, 3.0, 1.5 and 0.75, so three tiers are complete and the last reads 75%.
	/// </summary>
	public void QueenOfKitters()
	{
		//Queen of Kitters
		titleIcon.sprite = achTitleIcon [5];
		titleName.sprite = achName [5];
		icon1.sprite = achIcon [5];
		icon2.sprite = achIcon [5];
		icon3.sprite = achIcon [5];
		icon4.sprite = achIcon [5];

		heading1.text = "Escape from the Laser\nCat 10 Times";
		heading2.text = "Escape from the Laser\nCat 25 Times";
		heading3.text = "Escape from the Laser\nCat 50 Times";
		heading4.text = "Escape from the Laser\nCat 100 Times";
		// An unset key reads 0, leaving every bar at zero width and every checkmark hidden.
		int visit = PlayerPrefs.GetInt ("catIndex");
		float achieve1 = (float)visit / 10;
		float achieve2 = (float)visit / 25;
		float achieve3 = (float)visit / 50;
		float achieve4 = (float)visit / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Goals are 10, 25, 50 and 100 escapes. With 20 escapes the fractions are 2.0, 0.8, 0.4 and
	/// 0.2: one checkmark, then 80%, 40% and 20%.
	/// </summary>
	public void Froghopper()
	{
		//Froghopper
		titleIcon.sprite = achTitleIcon [6];
		titleName.sprite = achName [6];
		icon1.sprite = achIcon [6];
		icon2.sprite = achIcon [6];
		icon3.sprite = achIcon [6];
		icon4.sprite = achIcon [6];

		heading1.text = "Escape from the Frog\n10 Times";
		heading2.text = "Escape from the Frog\n25 Times";
		heading3.text = "Escape from the Frog\n50 Times";
		heading4.text = "Escape from the Frog\n100 Times";
		// The key read here belongs only to this panel. Renaming it here without renaming it where
		// it is written resets the displayed progress to 0.
		int visit = PlayerPrefs.GetInt ("frogIndex");
		float achieve1 = (float)visit / 10;
		float achieve2 = (float)visit / 25;
		float achieve3 = (float)visit / 50;
		float achieve4 = (float)visit / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Uses a wider ladder of 50, 100, 250 and 500 on its own PlayerPrefs counter. With 125 the
	/// fractions are 2.5, 1.25, 0.5 and 0.25, so the first two tiers are complete and the others
	/// read 50% and 25%.
	/// </summary>
	public void BullCatcher()
	{
		//Bull Catcher
		titleIcon.sprite = achTitleIcon [7];
		titleName.sprite = achName [7];
		icon1.sprite = achIcon [7];
		icon2.sprite = achIcon [7];
		icon3.sprite = achIcon [7];
		icon4.sprite = achIcon [7];

		heading1.text = "Attain Red Bull Power\n50 Times";
		heading2.text = "Attain Red Bull Power\n100 Times";
		heading3.text = "Attain Red Bull Power\n250 Times";
		heading4.text = "Attain Red Bull Power\n500 Times";
		// The local name differs from the other methods, but it is used the same way, as the
		// single numerator for all four tiers.
		int redbull = PlayerPrefs.GetInt ("redbullIndex");
		float achieve1 = (float)redbull / 50;
		float achieve2 = (float)redbull / 100;
		float achieve3 = (float)redbull / 250;
		float achieve4 = (float)redbull / 500;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Also uses the 50, 100, 250 and 500 ladder on its own counter. A count of exactly 50 gives
	/// 1.0 for tier 1, which counts as complete, then 0.5, 0.2 and 0.1, shown as 50%, 20% and 10%.
	/// </summary>
	public void HighElyer()
	{
		//High Elyer
		titleIcon.sprite = achTitleIcon [8];
		titleName.sprite = achName [8];
		icon1.sprite = achIcon [8];
		icon2.sprite = achIcon [8];
		icon3.sprite = achIcon [8];
		icon4.sprite = achIcon [8];

		heading1.text = "Attain Super Lucy Power\n50 Times";
		heading2.text = "Attain Super Lucy Power\n100 Times";
		heading3.text = "Attain Super Lucy Power\n250 Times";
		heading4.text = "Attain Super Lucy Power\n500 Times";
		// Every divisor is a literal. A count that stays below 50 leaves all four checkmarks
		// hidden.
		int superLucy = PlayerPrefs.GetInt ("superlucyIndex");
		float achieve1 = (float)superLucy / 50;
		float achieve2 = (float)superLucy / 100;
		float achieve3 = (float)superLucy / 250;
		float achieve4 = (float)superLucy / 500;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Goals are 50, 100, 250 and 500 collections. With 300 the fractions are 6, 3, 1.2 and 0.6, so
	/// three checkmarks appear and the last bar sits at 60%.
	/// </summary>
	public void ShieldMaiden()
	{
		//Shield Maiden
		titleIcon.sprite = achTitleIcon [9];
		titleName.sprite = achName[9];
		icon1.sprite = achIcon [9];
		icon2.sprite = achIcon [9];
		icon3.sprite = achIcon [9];
		icon4.sprite = achIcon [9];

		heading1.text = "Collect Shield 50 Times";
		heading2.text = "Collect Shield 100 Times";
		heading3.text = "Collect Shield 250 Times";
		heading4.text = "Collect Shield 500 Times";
		// Counts shield pickups from its own key. A missing key yields 0.
		int shield = PlayerPrefs.GetInt ("shieldIndex");
		float achieve1 = (float)shield / 50;
		float achieve2 = (float)shield / 100;
		float achieve3 = (float)shield / 250;
		float achieve4 = (float)shield / 500;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// The only evenly spaced ladder: 25, 50, 75 and 100 apples. With 60 the fractions are 2.4,
	/// 1.2, 0.8 and 0.6, giving two checkmarks, then 80% and 60%.
	/// </summary>
	public void EveTrophy()
	{
		//Eve Trophy
		titleIcon.sprite = achTitleIcon [10];
		titleName.sprite = achName[10];
		icon1.sprite = achIcon [10];
		icon2.sprite = achIcon [10];
		icon3.sprite = achIcon [10];
		icon4.sprite = achIcon [10];
		 
		heading1.text = "Consume 25 Green\nApples";
		heading2.text = "Consume 50 Green\nApples";
		heading3.text = "Consume 75 Green\nApples";
		heading4.text = "Consume 100 Green\nApples";
		// The fourth goal is only four times the first, so this panel fills much sooner than the
		// 10-to-100 ladders.
		int apple = PlayerPrefs.GetInt ("greenappleIndex");
		float achieve1 = (float)apple / 25;
		float achieve2 = (float)apple / 50;
		float achieve3 = (float)apple / 75;
		float achieve4 = (float)apple / 100;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}

	/// <summary>
	/// Goals are 5000, 15000, 25000 and 50000. The numerator is StaticValue.score, not a
	/// PlayerPrefs counter. With 20000 the fractions are 4.0, about 1.33, 0.8 and 0.4: two
	/// checkmarks, then 80% and 40%.
	/// </summary>
	public void HerHighnessLucy()
	{
		//Her Highness Lucy
		titleIcon.sprite = achTitleIcon [11];
		titleName.sprite = achName[11];
		icon1.sprite = achIcon [11];
		icon2.sprite = achIcon [11];
		icon3.sprite = achIcon [11];
		icon4.sprite = achIcon [11];

		heading1.text = "Reach 5000M in a\nsingle game";
		heading2.text = "Reach 15000M in a\nsingle game";
		heading3.text = "Reach 25000M in a\nsingle game";
		heading4.text = "Reach 50000M in a\nsingle game";
		// Takes whatever StaticValue.score holds when the method is called. Nothing here keeps a
		// best value, so the panel shows that current number even though the headings speak of a
		// single game.
		int score = StaticValue.score;
		float achieve1 = (float)score / 5000;
		float achieve2 = (float)score / 15000;
		float achieve3 = (float)score / 25000;
		float achieve4 = (float)score / 50000;

		if(achieve1 >= 1){
			progressBar1.localScale = new Vector3(1,1,1);
			percent1.text = "100%";
			checkmark1.SetActive (true);
		}else{
			progressBar1.localScale = new Vector3(achieve1,1,1);
				int a = (int)(achieve1 * 100);
				percent1.text = a.ToString() + "%";
				checkmark1.SetActive (false);
		}

		if(achieve2 >= 1){
			progressBar2.localScale = new Vector3(1,1,1);
			percent2.text = "100%";
			checkmark2.SetActive (true);
		}else{
			progressBar2.localScale = new Vector3(achieve2,1,1);
				int a = (int)(achieve2 * 100);
				percent2.text = a.ToString() + "%";
				checkmark2.SetActive (false);
		}

		if(achieve3 >= 1){
			progressBar3.localScale = new Vector3(1,1,1);
			percent3.text = "100%";
			checkmark3.SetActive (true);
		}else{
			progressBar3.localScale = new Vector3(achieve3,1,1);
				int a = (int)(achieve3 * 100);
				percent3.text = a.ToString() + "%";
				checkmark3.SetActive (false);
		}

		if(achieve4 >= 1){
			progressBar4.localScale = new Vector3(1,1,1);
			percent4.text = "100%";
			checkmark4.SetActive (true);
		}else{
			progressBar4.localScale = new Vector3(achieve4,1,1);
				int a = (int)(achieve4 * 100);
				percent4.text = a.ToString() + "%";
				checkmark4.SetActive (false);
		}
	}
}
