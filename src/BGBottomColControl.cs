/*
 * Recycles background tiles as they pass through this trigger. The entering tile is lifted 57.9
 * units and given the next sprite from BGManager's lists, and BGManager's BGGameOver object is
 * raised by StaticValue.BG_HEIGHT. levelIndex picks the list. When its shared index reaches the
 * cap, the level advances and a PlayerPrefs counter goes up by one.
 */
using UnityEngine;

public class BGBottomColControl : MonoBehaviour 
{	
	public BGManager bm;
	public SpriteRenderer transBG;
	
	public int levelIndex = 1;
	
	void Start ()
	{		
		bm = FindObjectOfType<BGManager>();
	}
	
	
	void OnTriggerEnter( Collider other )
	{		
		if( !transBG.enabled)
		{
			transBG.enabled = true;
		}
		
		// Moves the entering object up 57.9 units, keeping its x and z, before its sprite is
		// replaced.
		other.collider.transform.position = new Vector3( other.collider.transform.position.x, other.collider.transform.position.y + 57.9f, other.collider.transform.position.z );
		
		bm.BGGameOver.transform.position = new Vector3(bm.BGGameOver.transform.position.x, bm.BGGameOver.transform.position.y + StaticValue.BG_HEIGHT, bm.BGGameOver.transform.position.z );
		
		// These ifs are chained, so the tile that ends a level keeps that level's last sprite and
		// the next tile starts the next level.
		if( levelIndex == 1)
		{
			if( bm.bg1Index < bm.bg1SpriteList.Count )
			{			
				other.collider.GetComponent<SpriteRenderer>().sprite = bm.bg1SpriteList[bm.bg1Index];
			}
			
			// The index stops at 14; on that trigger sprite 14 is shown and levelIndex moves to 2.
			if( bm.bg1Index < 14)
			{
				bm.bg1Index++;
			}
			else
			{
				levelIndex++;
				PlayerPrefs.SetInt("skyIndex", PlayerPrefs.GetInt("skyIndex") + 1);
			}			
		}
		
		else if( levelIndex == 2 )
		{
			if( bm.bg2Index < bm.bg2SpriteList.Count )
			{			
				other.collider.GetComponent<SpriteRenderer>().sprite = bm.bg2SpriteList[bm.bg2Index];
			}
			
			if( bm.bg2Index < 90 )
			{
				bm.bg2Index++;
			}
			else
			{
				levelIndex++;
				PlayerPrefs.SetInt("spaceIndex", PlayerPrefs.GetInt("spaceIndex") + 1);
			}
		}
		
		else if( levelIndex == 3 )
		{
			// Level 3 has no cap. The index advances only while sprites remain, so after the last
			// one a tile keeps its previous sprite.
			if( bm.bg3Index < bm.bg3SpriteList.Count)
			{
				other.collider.GetComponent<SpriteRenderer>().sprite = bm.bg3SpriteList[bm.bg3Index];
				bm.bg3Index++;
			}
		}
	}
}
