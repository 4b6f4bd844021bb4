using UnityEngine;

/// <summary>
/// On each achievement icon. Local x that a scrolling strip eases to when this icon is the active
/// one; the icon becomes the strip's activeAchievement when it enters the collider at the centre of
/// the achievement view.
/// </summary>
public class AchieveCol : MonoBehaviour {

	public float offsetX;

	void OnTriggerEnter(Collider other) {
		if (other.collider.gameObject.name == "achievementCenterCol") {
			transform.parent.GetComponent<dragAchievementPanel>().activeAchievement = gameObject;
		}
	}
}
