/*
 * Carries the reward tag string that miniGameControl writes onto each dealt card.
 */
using UnityEngine;

public class cardInfo : MonoBehaviour {

    public string cardType;
    
}
