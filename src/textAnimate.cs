/*
 * Fades the attached TextMesh in from transparent once adjustTime whole seconds have passed since
 * Start. After four seconds it shows playMovie's tapText and removes itself.
 */
using UnityEngine;

public class textAnimate : MonoBehaviour {
	public int oldTime;
	public int startTime;
	public int adjustTime = 1;
	public float speed = 0.01f;
	private TextMesh txtMesh;
    public playMovie pm;
	// Use this for initialization
	void Start () {
		txtMesh = transform.GetComponent<TextMesh>();
		txtMesh.color = new Color (txtMesh.color.r, txtMesh.color.g, txtMesh.color.b,0);
        pm = FindObjectOfType<playMovie>();
		oldTime = (int)Time.time; 
	}
	
	// Update is called once per frame
	void Update () {
		// Both times are truncated to whole seconds. If Start runs at 0.9 s, oldTime is 0, so
		// startTime reaches 1 at 1.0 s, only 0.1 s later.
		startTime = ((int)Time.time) - oldTime;
		if(startTime>=adjustTime){
			if(txtMesh.color.a<=1){
				// At speed 0.01 per frame, alpha climbs from 0 past 1 in about 101 frames.
				txtMesh.color = new Color (txtMesh.color.r, txtMesh.color.g, txtMesh.color.b, txtMesh.color.a + speed);
			}
			else{
				Destroy(this);
			}
		}
        if(startTime>=4 && pm.tapText.activeSelf == false){
            Debug.Log("tap here...");
            pm.tapText.SetActive(true);
            Destroy(this);
        }
        if(startTime>=4){
            Destroy(this);
        }
	}
}
