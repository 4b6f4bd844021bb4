/*
 * Holds the three background tiles, the per-level sprite lists and the shared indices that
 * BGBottomColControl reads and advances.
 */
using UnityEngine;
using System.Collections.Generic;

public class BGManager : MonoBehaviour 
{
	public GameObject BG01, BG02, BG03;
	public GameObject BGGameOver;
	
	public int bg1Index, bg2Index, bg3Index;
	
	public List< Sprite > bg1SpriteList = new List< Sprite >();
	public List< Sprite > bg2SpriteList = new List< Sprite >();
	public List< Sprite > bg3SpriteList = new List< Sprite >();
	
	void Start ()
	{
		// Fills the three tiles with consecutive level-1 sprites, leaving bg1Index three past its
		// start; the list needs at least bg1Index+3 entries.
		BG01.GetComponent<SpriteRenderer>().sprite = bg1SpriteList[bg1Index];
		bg1Index++;
		BG02.GetComponent<SpriteRenderer>().sprite = bg1SpriteList[bg1Index];
		bg1Index++;
		BG03.GetComponent<SpriteRenderer>().sprite = bg1SpriteList[bg1Index];
		bg1Index++;
	}	
	
}
