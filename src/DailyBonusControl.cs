/*
 * Asks the bonus server whether today's bonus is ready for this device. When it is, the code opens
 * the menu's bonus screen with a sprite chosen from the coin amount. CollectingDailyBonus later
 * claims that amount and adds it to the diamonds. The coin field links the two calls, so
 * GetBonusAvailable must finish successfully before collecting, or coin is still zero.
 */
using UnityEngine;
using System.Collections;

public class DailyBonusControl : MonoBehaviour {
	public MenuControl mc;
	public SpriteRenderer daySprite;
	public Sprite day1;
	public Sprite day2;
	public Sprite day3;
	public Sprite day4;
	public Sprite day5;
	public Sprite day6;
	private string error;
	public long coin;
	public long timeRemain;
	public GameObject starEffect;
	// Use this for initialization
	void Start () {
		mc = FindObjectOfType<MenuControl> ();
		StartCoroutine (GetBonusAvailable ());
		Debug.Log ("Daily bonus control Start");
	}

	/// <summary>
	/// Posts the device identifier and parses the JSON reply. MiniJSON returns whole numbers as
	/// boxed long, which the unboxing casts below need. Any other type or a missing key throws, and
	/// the catch only logs it.
	/// </summary>
	public IEnumerator GetBonusAvailable(){

		WWWForm form = new WWWForm ();
		form.AddField ("deviceID", SystemInfo.deviceUniqueIdentifier);
		WWW www = new WWW ("http://bonus.example/gamingtools/getBonusAvailable.jsp", form);
		yield return www;

		if (www.error == null) {
			try {
				var data = MiniJSON.Json.Deserialize(www.text) as System.Collections.Generic.Dictionary<string,System.Object>;

				Debug.Log("time remain : " + data["timeRemaining"]);
				Debug.Log("coin : " + data["coins"]);
				Debug.Log ("day : " + data["dayNumber"]);

				coin = (long)data["coins"];
				timeRemain = (long)data["timeRemaining"];
				Debug.Log ("my coin : " +coin +"    "+timeRemain);
				// Zero time remaining means the bonus can be claimed now; otherwise nothing is
				// shown. The amount picks the day art: 150 gives day3, and any value outside the
				// 50 to 250 steps gives day6.
				if(timeRemain == 0){
					mc.dailyBonusScreen.SetActive(true);
					switch(coin){
					case 50 : daySprite.sprite = day1;
						break;
					case 100 : daySprite.sprite = day2;
						break;
					case 150 : daySprite.sprite = day3;
						break;
					case 200 : daySprite.sprite = day4;
						break;
					case 250  : daySprite.sprite = day5;
						break;
					default : daySprite.sprite = day6;
						break;
					}
				}
			}
			catch (System.Exception ex)
			{
				error = ex.Message;
				Debug.Log (error);
			}
		}
		else
		{
			Debug.Log ("post error"+www.error);
		}
	}

	
	/// <summary>
	/// Sends the stored coin amount as the claim. Diamonds are raised, saved and the screen hidden
	/// only after the server answers without error, so a failed request leaves everything
	/// unchanged.
	/// </summary>
	public IEnumerator CollectingDailyBonus(){
		
		WWWForm form = new WWWForm ();
		form.AddField ("deviceID", SystemInfo.deviceUniqueIdentifier);
		form.AddField ("coinsToCollect", coin.ToString());
		WWW www = new WWW ("http://bonus.example/gamingtools/collectBonus.jsp",form);
		yield return www;
		
		if (www.error == null) {
			Debug.Log ("collected : "+www.text);
			Debug.Log ("my collection is : "+coin);
			StaticValue.diamonds += (int) coin;
			PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);
			mc.diamondsTxt.text = StaticValue.diamonds.ToString();
			mc.dailyBonusScreen.SetActive(false);
		} else {
			Debug.Log ("error: "+www.error);
		}
	}
}
