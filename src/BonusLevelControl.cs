using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the bonus level after its duration, as SharkControl ends shark mode: the bonus flag is
/// cleared, the rows resume from GameManager.lastPlatformPos and the bonus object goes.
/// </summary>
public class BonusLevelControl : MonoBehaviour {

	public float duration = 10f;

	IEnumerator Start () {
		yield return new WaitForSeconds(duration);
		GameManager gm = FindObjectOfType<GameManager>();
		gm.isBonusActiveBool = false;
		FindObjectOfType<TopColControl>().gcs.CreateRandomPlatform(gm.lastPlatformPos);
		Destroy(gameObject);
	}
}
