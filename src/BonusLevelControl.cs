using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the bonus level after its duration, as SharkControl ends shark mode: the bonus flag is
/// cleared, the rows start again GAP_BTW_PLATFORMS apart from the top collider down to just under
/// Lucy (a row at the top collider, as GameControlSingle.Start lays them, so the rows go on), the
/// gold diamond groups left from the bonus go, and so does the bonus object.
/// </summary>
public class BonusLevelControl : MonoBehaviour {

	public float duration = 10f;

	IEnumerator Start () {
		yield return new WaitForSeconds(duration);
		GameManager gm = FindObjectOfType<GameManager>();
		gm.isBonusActiveBool = false;
		TopColControl tcc = FindObjectOfType<TopColControl>();
		GameControlSingle gcs = tcc.gcs;
		for (float y = tcc.transform.position.y; y > gm.lucyObj.transform.position.y - gcs.GAP_BTW_PLATFORMS; y -= gcs.GAP_BTW_PLATFORMS) {
			Vector3 pos = new Vector3(0, y, 0);
			gcs.CreateRandomPlatform(pos);
			gcs.RandomGems(pos);
		}
		foreach (GameObject grp in GameObject.FindGameObjectsWithTag("goldDiamondGrp")) {
			Destroy(grp);
		}
		Destroy(gameObject);
	}
}
