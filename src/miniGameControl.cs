/*
 * Deals a card mini-game: on start it picks one random tier for each of firefly, heart and ticket
 * rewards, then assigns sprites and cardType tags to cards drawn at random without repeats from a
 * copy of cardObjList. Three firefly cards, three heart cards, two ticket cards, two revive cards
 * and two jokers are dealt, in that order.
 */
using UnityEngine;
using System.Collections.Generic;

public class miniGameControl : MonoBehaviour {

    public List<GameObject> cardObjList= new List<GameObject>();

    public List<Sprite> fireflyList= new List<Sprite>();
    public List<Sprite> heartList= new List<Sprite>();
    public List<Sprite> ticketList= new List<Sprite>();

    public Sprite reviveSprite;
    public Sprite jokerSprite;

    public int fireFlyIndex;
    public int heartIndex;
    public int ticketIndex;

    public List<int> cardsIndexToDisplay = new List<int>();
    public List<GameObject> preShuffleList= new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        // Random.Range with ints excludes the top value, so fireFlyIndex and heartIndex fall in
        // 0..4 and ticketIndex in 0..2; fireflyList and heartList need at least five sprites and
        // ticketList three.
        fireFlyIndex=Random.Range(0,5);
        heartIndex=Random.Range(0,5);
        ticketIndex=Random.Range(0,3);

        foreach(GameObject go in cardObjList)
        {
            preShuffleList.Add(go);
        }

        // Each draw removes its card from preShuffleList, so no card gets two rewards; twelve
        // draws in total mean cardObjList needs at least twelve cards, and any beyond twelve keep
        // their existing sprite and type.
        for(int i=0;i<3;i++)
        {
            int rand=Random.Range(0,preShuffleList.Count);
            preShuffleList[rand].GetComponent<SpriteRenderer>().sprite= fireflyList[fireFlyIndex];

            // Tiers share cardType in pairs: indices 0 and 1 give ff300, 2 and 3 give ff500, and 4
            // gives ff8000; for example fireFlyIndex 3 shows the fourth firefly sprite tagged
            // ff500.
            if(fireFlyIndex==0 || fireFlyIndex==1)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="ff300";
            }
            else if(fireFlyIndex==2 || fireFlyIndex==3)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="ff500";
            }
            else if(fireFlyIndex==4 || fireFlyIndex==5)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="ff8000";
            }

            preShuffleList.RemoveAt(rand);
        }

        for(int i=0;i<3;i++)
        {
            int rand=Random.Range(0,preShuffleList.Count);
            preShuffleList[rand].GetComponent<SpriteRenderer>().sprite= heartList[heartIndex];

            if(heartIndex==0 || heartIndex==1)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="heart1";
            }
            else if(heartIndex==2 || heartIndex==3)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="heart2";
            }
            else if(heartIndex==4 || heartIndex==5)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="heart3";
            }

            preShuffleList.RemoveAt(rand);
        }

        for(int i=0;i<2;i++)
        {
            int rand=Random.Range(0,preShuffleList.Count);
            preShuffleList[rand].GetComponent<SpriteRenderer>().sprite= ticketList[ticketIndex];
            // Ticket indices 0 and 1 tag ticket1 and index 2 tags ticket2.
            if(ticketIndex==0 || ticketIndex==1)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="ticket1";
            }
            else if(ticketIndex==2 || ticketIndex==3)
            {
                preShuffleList[rand].GetComponent<cardInfo>().cardType="ticket2";
            }

            preShuffleList.RemoveAt(rand);
        }

        for(int i=0;i<2;i++)
        {
            int rand=Random.Range(0,preShuffleList.Count);
            preShuffleList[rand].GetComponent<SpriteRenderer>().sprite= reviveSprite;
            preShuffleList[rand].GetComponent<cardInfo>().cardType="revive";

            preShuffleList.RemoveAt(rand);
        }


        for(int i=0;i<2;i++)
        {
            int rand=Random.Range(0,preShuffleList.Count);
            preShuffleList[rand].GetComponent<SpriteRenderer>().sprite= jokerSprite;
            preShuffleList[rand].GetComponent<cardInfo>().cardType="joker";

            preShuffleList.RemoveAt(rand);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
