/*
 * Plays the logo movie full screen, then loads MainMenu in the background but holds back
 * activation. textAnimate later shows tapText. A click while tapText is visible shows the loading
 * text and sets isActivate, and on that same frame Update activates the loaded scene.
 */
using UnityEngine;
using System.Collections;
public class playMovie : MonoBehaviour
{
    public GameObject loadingTxt;
    public GameObject loadingSpin;
    public bool isActivate;
    AsyncOperation async;
    public GameObject tapText;

    string movPath = "logo_03.mp4";

    void Start(){
        StartCoroutine (PlayStreamingVideo(movPath));
    }

IEnumerator PlayStreamingVideo(string url)
{
        Debug.Log("- "+url);
        // The MainMenu load is requested only after this call and the following frame end.
        Handheld.PlayFullScreenMovie (url, Color.white, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
        yield return new WaitForEndOfFrame ();

        async = Application.LoadLevelAsync ("MainMenu");
        // The scene loads but is not switched to until ActivateScene sets this to true.
        async.allowSceneActivation = false;
        yield return new WaitForEndOfFrame ();
        Debug.Log ("Video playback completed.");
        yield return async;
}

    public void ActivateScene(){
        tapText.SetActive(false);
        async.allowSceneActivation = true;
    }

    void Update(){
        if(tapText.activeSelf){
            if(Input.GetMouseButtonDown(0)){
                tapText.SetActive(false);
                loadingTxt.SetActive(true);
                isActivate = true;
            }
        }

        if(isActivate){
            tapText.SetActive(false);
            isActivate = false;
            ActivateScene();
        }
    }
}
