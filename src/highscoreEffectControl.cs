using UnityEngine;

public class highscoreEffectControl : MonoBehaviour
{
    float speed=5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.up * speed * Time.deltaTime);

        // Rises at 5 units per second and destroys itself once local y passes 15.
        if(transform.localPosition.y>15f)
        {
            Destroy(gameObject);
        }
	}
}
