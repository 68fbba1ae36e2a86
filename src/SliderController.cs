/*
 * Runs a menu scene: Start opens either the menu or the selection panel from the static
 * dogSelection flag, Update refreshes the coin label and shows the video button only while Unity
 * Ads is ready, and WatchVideo plays a rewarded video that, once finished, marks the currently
 * chosen arena as purchased.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SliderController : MonoBehaviour
{



    public Slider[] mySlider;

	/// <summary>
	/// Public and static, so its value persists across scene loads and decides which panel Start
	/// opens.
	/// </summary>
	public static bool dogSelection = false;

    public GameObject gos_Menu;
    public GameObject gos_DogSelection;


    public GameObject gos_watchVideo;
    public GameObject gos_Cong;
	public GameObject gos_buyFailPanel;
	public GameObject gos_VideoNotAvaiable;
    public Button gos_Video;
    public Text totalScore;
    
    int cashAdded;
    string zoneId = "rewardedVideo";
	// Use this for initialization
	void Start () {
    
        if (dogSelection)
        {
            gos_Menu.SetActive(false);
            gos_DogSelection.SetActive(true);
        }
        else
        {
            gos_Menu.SetActive(true);
            gos_DogSelection.SetActive(false);
        }

	}
    void Update()
    {
        
        totalScore.text = PlayerPrefs.GetInt("TotalCoins") + " ";
        if (Advertisement.IsReady(zoneId))
        {
			gos_Video.gameObject.SetActive(true);
        }
        else
        {
			gos_Video.gameObject.SetActive(false);
        }


    }
	
	public void VideoDialogue()
	{
		gos_watchVideo.SetActive(true);
	}

	public void WatchVideo(string bonusPoints)
	{
        if(!IAPManager.Instance.IsRemoveAds)
        {
        cashAdded = int.Parse (bonusPoints);

        // An empty zone id is turned into null before being passed to Advertisement.Show.
        if(string.IsNullOrEmpty(zoneId))
            zoneId = null;

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        StartCoroutine(ShowAdWhenReady(options));
            
        }
    }
    public void  Congratulaion()
    {
        gos_Cong.SetActive(true);
    }
    public void  CloseDialogue()
    {
        gos_watchVideo.SetActive(false);
        gos_Cong.SetActive(false);
		gos_buyFailPanel.SetActive(false);
    }
    
    private IEnumerator ShowAdWhenReady(ShowOptions options)
    {


        // Shows the video at once if ready; otherwise closes every dialogue and shows the
        // not-available notice for two seconds. The loop after it only keeps the coroutine alive
        // until an ad becomes ready.
        if (Advertisement.IsReady(zoneId))
        {
            
            Advertisement.Show(zoneId, options);
        }
        else
        {
			CloseDialogue();
			gos_VideoNotAvaiable.SetActive(true);
			Invoke("VideoNotShow",2f);

        }       

        while (!Advertisement.IsReady(zoneId))
        {
            yield return null; 
        }

    
      
    }

	void VideoNotShow(){
		Debug.Log ("Xarr Sa");
		gos_VideoNotAvaiable.SetActive(false);
		
	}

	void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
				// Writes the same purchase key that PlayerSelection_Script.showBIKEINFO reads, so
				// the arena shows Play next time; a failed video unlocks nothing.
				PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
               CloseDialogue();
                Congratulaion();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogWarning("Video failed to show.");
				 CloseDialogue();
                break;
        }


    }
}
