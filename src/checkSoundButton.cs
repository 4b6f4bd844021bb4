/*
 * Refreshes a sound or music toggle's sprite each time it is enabled, showing pressTex when the
 * stored setting is off and normalTex when it is on; isSoundButton picks which setting is read,
 * false meaning music.
 */
using UnityEngine;

public class checkSoundButton : MonoBehaviour {

    public Sprite normalTex;
    public Sprite pressTex;

    public bool isSoundButton;

    void OnEnable()
    {
        if(isSoundButton)
        {
            if (StaticValue.isSoundOn() == false)
            {
                transform.GetComponent<SpriteRenderer>().sprite = pressTex;
            }
            else
                transform.GetComponent<SpriteRenderer>().sprite = normalTex;
            
        }
        else
        {
            if (StaticValue.isMusicOn() == false)
            {
                transform.GetComponent<SpriteRenderer>().sprite = pressTex;
            }
            else
                transform.GetComponent<SpriteRenderer>().sprite = normalTex;
        }
    }            
}
