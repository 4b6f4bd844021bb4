using UnityEngine;

/// <summary>
/// Local x that a scrolling strip eases to when this icon is the active one.
/// </summary>
public class AchieveCol : MonoBehaviour {

	public float offsetX;
}
