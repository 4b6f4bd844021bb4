/*
 * Makes a sprite act as a button that dismisses the object tree it sits in: a click that raycasts
 * onto an object with this object's name shows the pressed sprite, brings back the game HUD,
 * restores normal time and destroys the root object. Releasing the mouse shows the normal sprite
 * again.
 */
using UnityEngine;

public class buttonClick : MonoBehaviour {

    public Sprite normalButton;
    public Sprite pressButton;

    public GameObject obj;

    bool loadGameBool;

    public GameManager gm;

    RaycastHit hit;

    public bool heartFliesTutBool;
    public bool superlucyRedbullTutBool;

	// Use this for initialization
	void Start () {
        gm = FindObjectOfType<GameManager>();
        obj = transform.root.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); 

        if(Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray,out hit))
            {

                Debug.Log("hit. " + hit.collider.gameObject.name);
                // Matches by name, not reference, so any collider sharing this object's name also
                // triggers the button.
                if(hit.collider.gameObject.name == transform.gameObject.name)
                {
                    Debug.Log("button click...");
                    transform.GetComponent<SpriteRenderer>().sprite = pressButton;
                    gm.GameTopHUD.SetActive(true);
                    gm.GameBottonHUD.SetActive(true);
					Time.timeScale=1f;

                     if(loadGameBool==true)
                    {
	                    loadGameBool=false;
                    }


                    // With heartFliesTutBool set, a countdown object is also created and stored in
                    // GUIControl.instance before the tree is destroyed.
                    if(heartFliesTutBool==true)
                    {
                        GUIControl.instance.countDown = Instantiate(gm.countDownObj, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        gm.GameTopHUD.SetActive(true);
                        gm.GameBottonHUD.SetActive(true);
                    }
                   
                    gm.GameTopHUD.SetActive(true);
                    gm.GameBottonHUD.SetActive(true);
                    Destroy(obj);
                }
            }
        }
        if(Input.GetMouseButtonUp(0))
        {
            transform.GetComponent<SpriteRenderer>().sprite = normalButton;
        }
	}
}
