/*
 * Moves its boulder down 10 units per second and destroys it once the game is over.
 */
using UnityEngine;

public class BoulderControl : MonoBehaviour 
{
	void Update ()
	{
		if( StaticValue.isGameOver )
		{
			Destroy( gameObject );		
		}
		
		transform.Translate( 0 , -1 * Time.deltaTime * 10, 0 );
	}	
}
