/*
 * Handles taps on the in-game heart and firefly buttons. A ray from the pointer picks the button
 * by collider name. Each button costs 100 diamonds, which are saved to PlayerPrefs and mirrored on
 * the HUD diamond text.
 */
using UnityEngine;

public class HeartFireFlyButton : MonoBehaviour {

	public GameManager gm;

	private RaycastHit hit;

	public GUIControl gc;

	// Use this for initialization
	void Start () {
		gm=FindObjectOfType<GameManager> ();
		gc=FindObjectOfType<GUIControl>();
	}
	
	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{

            // Taps are ignored while the pause screen is showing.
            if (GUIControl.instance.pauseScreen.activeInHierarchy)
                return;
        
			
			if(Physics.Raycast(ray, out hit))
			{
				
				if(hit.collider.gameObject.name=="HeartButton"){
					Debug.Log("heart button...");
					// A purchase is allowed while lives are at most maxLife. For example, with
					// maxLife 3, lucyLife 3 still buys a fourth life.
					if(StaticValue.lucyLife <= StaticValue.maxLife && StaticValue.diamonds >= 100){

						EventManager.sendEvent(AnalyticEvent.INGAME_HEARTS);
						
						StaticValue.lucyLife++;
						
						StaticValue.diamonds -= 100;

						PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);
						
						HUDControl hc = FindObjectOfType<HUDControl> ();
						
						if(hc!=null){
							hc.diamondTxt.text = StaticValue.diamonds.ToString ();
						}

						gc.UpdateHUDLife();

					}else{
						// When a purchase is refused, the empty-slots popup shows only if diamonds
						// suffice and emptyHearts has more than maxLife + 1 entries. Otherwise the
						// not-enough-diamonds popup shows.
						if(gc.emptyHearts.Length-1 > StaticValue.maxLife && StaticValue.diamonds >= 100){
							gc.showNotEnoughEmptySlotsPopUp();
						}else{
							gc.showNotEnoughtDiamondPopUp();
						}
					}
				}else if(hit.collider.gameObject.name=="FirefliesButton"){
					Debug.Log("Fire flies button...");
					if( StaticValue.diamonds >= 100){

						EventManager.sendEvent(AnalyticEvent.INGAME_FIRE_FLY);

						StaticValue.diamonds -= 100;
						
						PlayerPrefs.SetInt("diamonds",StaticValue.diamonds);
						
						HUDControl hc = FindObjectOfType<HUDControl> ();
						
						if(hc!=null){
							hc.diamondTxt.text = StaticValue.diamonds.ToString ();
						}

						gm.dontJumpBool=true;
						
						Instantiate (gm.fireFliesPref, new Vector3(0f,15f,0f), Quaternion.identity);

						// The button object is destroyed, so fireflies can be bought only once per
						// button instance.
						Destroy(hit.collider.gameObject);
					}else{
						gc.showNotEnoughtDiamondPopUp();
					}
				}
				
			}
		}
	}
}
