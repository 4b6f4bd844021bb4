/*
 * Drives endless level generation: when this trigger touches a platform, it places the next
 * platform one gap above it, and depending on GameManager flags either builds normal content there
 * or starts the gold fish sequence instead. It also re-arms gold fish spawning and chains gold
 * diamond groups upward as they come into contact.
 */
using UnityEngine;

public class TopColControl : MonoBehaviour{

    public GameControlSingle gcs;
    public GameObject goldFishCol;
    Vector3 platformPos;

    public GameManager gm;

    void Start(){
        gm = FindObjectOfType<GameManager>();
        gcs = FindObjectOfType<GameControlSingle>();
    }

    void OnTriggerEnter(Collider other) {
        if (other.collider.tag == "NormalPlatform" ||
			other.collider.tag == "BouncePlatform" ||
			other.collider.tag == "CrystalPlatform")
        {
            Vector3 newPlatformPos = new Vector3(0, 0, 0);

            // allowCreatePlatformBool is cleared at once so each platform spawns its successor
            // only one time, even if the trigger fires again.
            if (other.collider.GetComponent<platformControl>().allowCreatePlatformBool)
            {
                other.collider.GetComponent<platformControl>().allowCreatePlatformBool = false;
                // Same x and z, raised by GAP_BTW_PLATFORMS; for a platform at y 10 and a gap of 4
                // the next one goes at y 14.
                newPlatformPos = new Vector3(other.collider.transform.position.x,
                                             other.collider.transform.position.y + gcs.GAP_BTW_PLATFORMS,
                                             other.collider.transform.position.z);
                platformPos = newPlatformPos;
                gm.lastPlatformPos = newPlatformPos;
                if (gm.isSharkActive == false && gm.isBonusActiveBool == false)
                {
                    gcs.CreateRandomPlatform(newPlatformPos);
                    gcs.RandomGems(newPlatformPos);
                    gm.GenerateJellyFish(newPlatformPos);
                }
                else if (gm.isSharkActive == true && gm.isBonusActiveBool == false &&
                         gm.isFrogActiveBool == false && gm.isCatActiveBool == false)
                {
                    Debug.Log("shark active he he he...");
                    // With the shark active and no bonus, frog or cat, no platform is built; the
                    // gold fish collider moves to the new spot and gold fish generation starts 3
                    // units below it. If the shark is active along with frog or cat, nothing
                    // spawns, though the platform's flag is already cleared.
                    goldFishCol.transform.position = newPlatformPos;
                    goldFishCol.SetActive(true);

                    gm.isGoldFishActive = true;

                    GoldFishGeneration gfg = (GoldFishGeneration)FindObjectOfType(typeof(GoldFishGeneration));
                    gfg.topY = newPlatformPos.y - 3f;
                    gfg.GoldFishInit();
                }
                else if (gm.isBonusActiveBool == true)
                {
                }
               
            }
        }

        if (other.collider.gameObject.name == "goldFishCol")
        {
            GoldFishGeneration gfg = (GoldFishGeneration)FindObjectOfType(typeof(GoldFishGeneration));
            gfg.topY = goldFishCol.transform.position.y;
            gfg.GoldFishInit();
        }

		if(other.collider.gameObject.tag=="goldDiamondGrp")
		{
			Vector3 pos=other.collider.transform.position;

			// Each gold diamond group touched spawns a copy 2 units higher, so groups keep
			// extending upward.
			Instantiate(gm.goldDiamondGrp,new Vector3(pos.x,pos.y+2,pos.z),Quaternion.identity );
		}
    }
}
