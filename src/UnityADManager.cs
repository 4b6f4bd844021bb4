using UnityEngine;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Plays videos through the ad service. A rewarded video watched to its end pays diamonds or a
/// ticket, as StaticValue.isDiamonds and isTicket say, shows the new balance (on the menu, or on the
/// game-over screen and the slot machine) and opens the reward popup of the screen in use.
/// </summary>
public class UnityADManager : MonoBehaviour {

	public int diamondReward = 10;
	public int ticketReward = 1;

	public static void ShowAd(){
		Advertisement.Show(null);
	}

	public static void ShowAd(string zone, Action<ShowResult> callback){
		Advertisement.Show(zone, new ShowOptions { resultCallback = callback });
	}

	public void RewardUser(ShowResult result){
		if (result != ShowResult.Finished) {
			return;
		}
		if (StaticValue.isDiamonds) {
			StaticValue.diamonds += diamondReward;
			PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
		} else if (StaticValue.isTicket) {
			StaticValue.tickets += ticketReward;
			PlayerPrefs.SetInt("tickets", StaticValue.tickets);
		}
		MenuControl mc = FindObjectOfType<MenuControl>();
		if (mc != null) {
			mc.diamondsTxt.text = StaticValue.diamonds.ToString();
			(StaticValue.isDiamonds ? mc.diamondRewardPopup : mc.ticketRewardPopup).SetActive(true);
		}
		GUIControl gc = FindObjectOfType<GUIControl>();
		if (gc != null) {
			gc.gm.gameOverDiamondTxt.text = StaticValue.diamonds.ToString();
			SlotControl sc = FindObjectOfType<SlotControl>();
			if (sc != null) {
				sc.ticketTxt.text = StaticValue.tickets.ToString();
			}
			(StaticValue.isDiamonds ? gc.DiamondRewardPopup : gc.TicketRewardPopup).SetActive(true);
		}
	}
}
