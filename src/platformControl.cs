/*
 * When the object named Lucy enters this trigger, the game has started and she is not in an upward
 * jump, her velocity is reset to a small upward value and an upward force of jump is added. The
 * platform then reacts according to its tag. Normal and bounce platforms play a sound, spawn an
 * animation clone as a child, hide the static platform and show it again after a short Invoke
 * delay. Crystal platforms return themselves to the pool at once, and OnEnable resets the flags
 * each time a pooled platform is reused.
 */
using UnityEngine;

public class platformControl : MonoBehaviour
{
	public bool isDestructible;
	
	private GameObject lucyObj;
	public float jump = 2100;
	public GameObject normalPlatform;
	public bool allowCreatePlatformBool = true;
	public GameObject normalPlatformAnim;
	
	void Start ()
    {
		// Looked up once by name; OnTriggerEnter and the animation methods use this reference
		// without checking it.
		lucyObj = GameObject.Find("Lucy");
    }
    
    void Update ()
    {
	
	}
    
	void OnEnable()
	{
		// Pooled platforms are re-enabled rather than recreated, so every activation starts as
		// non-destructible and allowed.
		allowCreatePlatformBool = true;
		isDestructible = false;
	}
	
	void OnTriggerEnter(Collider other) //When Lucy Jump to Platform
	{
		if(other.collider.gameObject.name == "Lucy" && StaticValue.isGameStart && LucyControl.upWardJumping == false)
		{
			// Overwriting the velocity first means each bounce starts from the same speed, however
			// fast Lucy was falling.
			lucyObj.rigidbody.velocity = new Vector3(0, 0.5f, 0);
			
			lucyObj.rigidbody.AddForce(new Vector3 (0, jump, 0), ForceMode.Force);
            
            if(this.transform.tag == "NormalPlatform")
            {
				playNormalPlatformAnim();
            }
            
            if(this.transform.tag == "CrystalPlatform")
            {
				playCrystalPlatformAnim();
            }
            
            if(this.transform.tag == "BouncePlatform")
            {
				playBouncePlatformAnim();
            }	
            
            
            
			// Only platforms flagged destructible are sent back to the pool after a bounce.
			if(this.isDestructible) {
			    this.gameObject.GetComponent<PooledObject>().Kill();
			}
		}
		
	}
	
	void playBouncePlatformAnim()
	{
			this.transform.audio.Play();
			// play animation platform
			GameObject clone = Instantiate(normalPlatformAnim, this.transform.position, Quaternion.Euler(0,0,0)) as GameObject;
			clone.transform.parent = this.transform;
			clone.transform.localPosition = new Vector3(0,0,0);
			
			// Disable static platform
			normalPlatform.SetActive (false);
			lucyObj.GetComponent<LucyControl>().isExtraTapBool = true;
			// Bounce platforms show the static platform again after 0.2 seconds, against 0.3 for
			// normal ones.
			Invoke("destroyNormalPlatform", 0.2f);
	}
	
	void playCrystalPlatformAnim()
	{
			this.transform.audio.Play();
			this.gameObject.GetComponent<PooledObject>().Kill();
			// The clone is not parented here, so it stays in place after this platform is returned
			// to the pool.
			Instantiate(normalPlatformAnim, this.transform.position, Quaternion.Euler(0,0,0));
			lucyObj.GetComponent<LucyControl>().isExtraTapBool = true;
	}
	
	void playNormalPlatformAnim()
	{
			this.transform.audio.Play();
			// play animation platform
			GameObject clone = Instantiate(normalPlatformAnim, this.transform.position, Quaternion.Euler(0,0,0)) as GameObject;
			clone.transform.parent = this.transform;
			clone.transform.localPosition = new Vector3(0,0,0);
			
			// Disable static platform
			normalPlatform.SetActive (false);
			lucyObj.GetComponent<LucyControl>().isExtraTapBool = true;
			Invoke("destroyNormalPlatform", 0.3f);
	}
	
   void destroyNormalPlatform()
   {
			// Shows again the static platform hidden by the animation methods. The animation clone
			// stays as a child.
			normalPlatform.SetActive (true);		    
   }
}
