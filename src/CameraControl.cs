/*
 * Follows the player vertically in FixedUpdate by lerping the camera's y toward the player's.
 * Following happens only when isCameraMove is false, that is, when the player is above limitY or
 * the game is over. transBG is switched on once the player passes limitY+5.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour 
{
	public Transform playerTrans;
	public SpriteRenderer transBG;	
	public float speed = 10.0f;
	public GameManager gm;
	public static float limitY = 4.0f;
	public static bool isCameraMove = false;
	public float currentCameraHeight;
	private GameObject bg;	
	
	void Start ()
	{ 
		gm = FindObjectOfType<GameManager>();
		StaticValue.isGameOver = false;
		limitY = 4.0f;
	}	
	
	void Update ()
	{}	
	
	void FixedUpdate()
	{
		if( playerTrans.position.y > limitY + 5.0f && transBG.enabled != true )
		{
			transBG.enabled = true;
		}
		
		if( playerTrans.position.y > limitY || StaticValue.isGameOver  )
		{
			isCameraMove = false;
		}
		else
		{
			isCameraMove = true;
		}
		
		float toPositionY = playerTrans.position.y;
		
		currentCameraHeight = transform.position.y;
		
		// Example: camera at 0, player at 10 and deltaTime 0.02 give Lerp(0, 10, 0.08) = 0.8.
		float currentPosY = Mathf.Lerp( currentCameraHeight, toPositionY, Time.deltaTime * 4 );
		 
		if( playerTrans.position.y > currentCameraHeight && !isCameraMove ) //yukarı çıkma  		
		{		
			transform.position = new Vector3( transform.position.x, currentPosY, transform.position.z );			
		}
		if( playerTrans.position.y < currentCameraHeight && !isCameraMove ) //aşağı inme	
		{						
			//yukarda işlem yaptığı için aşağı inince karaya zıplamıyor!	
			transform.position = new Vector3( transform.position.x, currentPosY, transform.position.z );				
		}
	}
}
