/*
 * Spawns a wave of five boulders while enabled. Each cycle places a marker line at a random x
 * under the main camera. After boulderGenerateTime the marker is replaced by a boulder at the top
 * collider's height. After the fifth boulder it records the distance in GameManager, sets its
 * flags and disables itself. OnEnable restarts the wave and OnDisable cancels pending Invokes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoulderManager : MonoBehaviour 
{
	public GameObject boulderLine;
	public int boulderIndex;
	public GameObject topColObj;
	
	private float x;
	private GameObject boulderLineObj;
	public GameManager gm;
	
	public List< GameObject > boulderList = new List< GameObject >();
	public float boulderGenerateTime = 2.0f;
	
	void Start ()
	{		
		if( gm == null )
		{
			gm = FindObjectOfType<GameManager>();
		}
		if( topColObj == null )
		{
			topColObj = GameObject.Find("TopCol");			
		}		
	}
	
	void OnEnable()
	{
		// Runs the lookups here because OnEnable fires before Start on first activation.
		Start();
		boulderIndex = 0;
		Invoke("GenerateBoulderLine", 1.0f );
	}
	void OnDisable()
	{
		CancelInvoke();
	}
	
	void GenerateBoulderLine()
	{
		x = Random.Range( -4.0f , 4.0f);
		
		Vector3 BGMLinePos = new Vector3( x, topColObj.transform.position.y, 0);
		boulderLineObj = Instantiate( boulderLine, BGMLinePos, Quaternion.Euler( 0, 0, 0 ) ) as GameObject;
		boulderLineObj.transform.parent = Camera.main.transform;
		boulderLineObj.transform.eulerAngles = new Vector3( 0, 0, 90 );
		boulderLineObj.transform.localPosition = new Vector3( x, 0, 5.0f );
		Invoke("GenerateBoulders", boulderGenerateTime );
	}
	
	void GenerateBoulders()
	{		
		Destroy( boulderLineObj ); 
		
		// Integer Random.Range excludes the max, so this is always 0.
		int boulderRandom = Random.Range(0 , 1 );//sadece 1 tane pöcelni boulder var listte
		
		Vector3 BGMPos = new Vector3( x, topColObj.transform.position.y, 0 );
		GameObject boulder = Instantiate( boulderList[boulderRandom], BGMPos, Quaternion.Euler( 0, 0, 0 ) ) as GameObject;	
		
		boulderIndex++;
		if( boulderIndex == 5 )
		{			
			gm.lastBoulderPosition = DistanceManager.distanceTraveled();
			gm.isBoulderManagerOnce = true;
			gm.isBoulderActiveBool = false;
			gameObject.SetActive(false);
		}
		else
		{
			Invoke("GenerateBoulderLine", boulderGenerateTime );
		}		
	}
}
