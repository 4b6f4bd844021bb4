/*
 * Shows a three-step countdown, numbers[2] down to numbers[0], one sprite per second. It then
 * removes itself, flags the LucyControl, bumps the stored greenappleIndex and starts the green
 * apple effect.
 */
using UnityEngine;
using System.Collections;

public class GreenAppleCountdown : MonoBehaviour {

	public Sprite[] numbers = new Sprite[ 3 ];
	public int index = 2;

	// Use this for initialization
	void Start () {
        transform.GetComponent<SpriteRenderer>().sprite = numbers[index];
        index--;
        StartCoroutine("CountDown", 1);
    }

    IEnumerator CountDown() {
        yield return new WaitForSeconds(1);
        // index reaches -1 only after numbers[0] has shown for a second. Destroy takes effect
        // after the frame, so the lines below it still run.
        if (index < 0)
        {
            Destroy(gameObject);
            LucyControl lc = FindObjectOfType<LucyControl>();
            lc.isGreenAppleActiveBool = true;
            PlayerPrefs.SetInt("greenappleIndex", PlayerPrefs.GetInt("greenappleIndex") + 1);
            lc.StartGreenApple();
        }
        else
        {
            transform.GetComponent<SpriteRenderer>().sprite = numbers[index];
            index--;
            transform.GetComponent<Animator>().Rebind();
            transform.GetComponent<Animator>().Play("CountDownNumberAnim");
            StartCoroutine("CountDown", 1);
        }
    }
}
