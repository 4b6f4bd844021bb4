/*
 * Bottom kill trigger. The player touching it ends the game, disables this trigger and enables the
 * restart button's moveButton. Pooled objects are handed back with Kill, and anything else is
 * destroyed unless it is named GameOverCol or Cube.
 */
using UnityEngine;

public class BottomColControl : MonoBehaviour {		

	void OnTriggerEnter (Collider other) 
	{		
		if( other.collider.tag == "Player")
		{	
			Debug.Log("Game Over...");
			StaticValue.isGameOver = true;
			gameObject.SetActive(false);
			ShowButton();
		}
		else if( ObjectPool.isPooledObject(other.collider.gameObject.name) )
		{
			//pool a göre diğer konrolden kill çağırınca problem olmuyor zaten burdan silince problem oluyor!!
			other.gameObject.GetComponent<PooledObject>().Kill();			
		}
		else
		{
			if( other.collider.gameObject.name != "GameOverCol" && other.collider.gameObject.name != "Cube" )
			{
				//throwable and diamond
				if( other.collider.gameObject.name.Equals("Diamond"))
				{
					// A Diamond's PooledObject sits on its parent, so Kill is called there.
					other.collider.transform.parent.gameObject.GetComponent<PooledObject>().Kill();	
				}
				else
				{					
					Destroy(other.collider.gameObject);	
				}
			}	
		}
		
	}
	
	void ShowButton()
	{
		GameObject restartBt = GameObject.Find("RestartButton");
		restartBt.GetComponent<moveButton>().enabled = true;
	}
}
