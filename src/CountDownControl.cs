using UnityEngine;
using System.Collections;

/// <summary>
/// The count-down before a run. Each time it is enabled it shows its numbers a second apart, then
/// starts the run with the opening lift and switches itself off, ready to run again.
/// </summary>
public class CountDownControl : MonoBehaviour {

	public Sprite[] numbers = new Sprite[3];

	void OnEnable () {
		StartCoroutine(CountDown());
	}

	IEnumerator CountDown () {
		for (int index = numbers.Length - 1; index >= 0; index--) {
			GetComponent<SpriteRenderer>().sprite = numbers[index];
			yield return new WaitForSeconds(1);
		}
		GameManager gm = FindObjectOfType<GameManager>();
		StaticValue.isGameStart = true;
		gm.lucyObj.GetComponent<Rigidbody>().isKinematic = false;
		gm.lucyObj.AddComponent<DisableExtraFly>();
		gameObject.SetActive(false);
	}
}
