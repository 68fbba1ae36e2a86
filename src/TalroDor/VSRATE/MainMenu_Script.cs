/*
 * Drives the main menu: each enable initializes Unity Ads and, unless ad removal was bought, sets
 * up AdMob banners and interstitials, plus a Chartboost interstitial on even start counts. Buttons
 * call BtnController by name to switch panels, open pages, rate or quit. Rewarded videos report
 * back through HandleShowResult, which adds coins, or HandleShowResult2, which adds a free health
 * point, both stored in PlayerPrefs.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TalroDor.VSRATE
{
public class MainMenu_Script : MonoBehaviour {
	public GameObject Menu;
	public GameObject BIKESelection;
	public GameObject loading;
	public GameObject ModeSelection;
	public GameObject gos_Cong;
	public GameObject WeaponCaches;
	public GameObject gos_VideoNotAvaiable;
	public GameObject gos_LeftArrow;
	public GameObject gos_RightArrow;
	public Text healthtext;
	/// <summary>
	/// Coin reward parsed in WatchVideo and added by HandleShowResult when the video finishes.
	/// </summary>
	int cashAdded;
	string zoneId = "rewardedVideo";
	/// <summary>
	/// Static, so it keeps counting across scene loads; Start adds one each time a menu starts.
	/// </summary>
	public static int counter;
	// Use this for initialization
	void Start ()
	{	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		counter++;
		// Creates the free health count at zero on first run so the label shows 0.
		if(!PlayerPrefs.HasKey("freehealth"))
			{
			PlayerPrefs.SetInt("freehealth", 0);
			healthtext.text = PlayerPrefs.GetInt("freehealth").ToString();
		}
		healthtext.text = PlayerPrefs.GetInt("freehealth").ToString();
		// Each return to the menu resets the match progress keys to the first match.
		PlayerPrefs.SetInt ("FinalMatch", 0);
		PlayerPrefs.SetInt ("Match", 1);
		if (PlayerPrefs.GetInt("GetColor")==0) {
			PlayerPrefs.SetInt("GetColor",1);
		}
	}
	void OnEnable(){
			Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
			if(!IAPManager.Instance.IsRemoveAds)
			{
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
				GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowBannerAds();
				// Chartboost runs on even counts only, e.g. the 2nd and 4th menu start; the
				// one-second Invoke gives the cache request time before ChartboostAds shows it.
				if (counter % 2 == 0) {
					Chartboost.cacheInterstitial (CBLocation.Default);
					Invoke ("ChartboostAds", 1.0f);
				}
			}
				gos_LeftArrow.SetActive(true);
				gos_RightArrow.SetActive(true);
		PlayerSelection_Script.BIKEIndex = 0;
	}
	void ChartboostAds(){
		Chartboost.showInterstitial (CBLocation.Default);
		Debug.Log ("ChartboostAds");
	}
	void Update () {
		// Restores normal speed every frame, so a timeScale of 0 left by gameplay cannot freeze
		// the menu.
		Time.timeScale = 1;
		
		if(Debug.isDebugBuild && Input.GetKeyDown(KeyCode.D))
		{
			PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt ("TotalCoins", 50000);
		}
	}
	public void BtnController(string btnName)
	{	
		switch(btnName){
		case "Play":
			{
					// Without the tutorial watched, the loading panel is activated instead of mode
					// selection.
					if(PlayerPrefs.GetString("tutorial")=="watched")
					{
					ModeSelection.SetActive(true);
					gameObject.SetActive(false);
					}
					else
				{
					loading.SetActive(true);				
				}
					// From the third menu start on, the current AdMob interstitial is shown and
					// the next one requested right away.
					if((counter >= 3)&&(!IAPManager.Instance.IsRemoveAds)) 
					{
						GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial ();
						GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial ();
					}
					if(!IAPManager.Instance.IsRemoveAds)
					GameObject.Find("Admob").GetComponent<InterstitialAdTest>().LoadInterstitial();
			}	
		break;
		case "Rate":
			{
				RateUsManager.ShowRateUsWindows();
			}
		break;
		case "More":
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
			}	
			
		break;
		case "privacy":
			{
				Application.OpenURL("http://www.samplegames.example/privacy.htm");
			}
			
			break;
			
		case "Exit":
			{
			Application.Quit();
			}
		break;
			case "Back":
				{
						WeaponCaches.SetActive(false);
						Menu.SetActive(true);

				}
			break;
			
		}
		
	}
		/// <summary>
		/// bonusPoints must be a whole number, since int.Parse throws otherwise; with no ad ready,
		/// the notice shows for two seconds.
		/// </summary>
		public void WatchVideo(string bonusPoints)
	{
			if(!IAPManager.Instance.IsRemoveAds)
			{
		cashAdded = int.Parse (bonusPoints);
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
             if (Advertisement.IsReady(zoneId))
             {
			Debug.Log("My Unity Ad is shown!");
                // Ad successfully loaded, show it
                Advertisement.Show(zoneId, options);
             }
             else
             {
		     CloseDialogue();
				 gos_VideoNotAvaiable.SetActive(true);
				 Invoke("VideoNotShow",2f);
             }
		}
	}
		public void WatchVideoForHealth(string health)
	{
			if(!IAPManager.Instance.IsRemoveAds)
			{
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult2;
			if (Advertisement.IsReady(zoneId))
			{
			Debug.Log("My Unity Ad is shown!");
				// Ad successfully loaded, show it
				Advertisement.Show(zoneId, options);
			}
			else
			{
				CloseDialogue();
				gos_VideoNotAvaiable.SetActive(true);
				Invoke("VideoNotShow",2f);
			}
			}
	}

	void VideoNotShow(){
		
			gos_VideoNotAvaiable.SetActive(false);
			// The shop video button is hidden by scaling it to zero, but only while its scale
			// still equals the exact value tested here.
			if(GameObject.Find("shopWatchVideo") != null && GameObject.Find("shopWatchVideo").transform.localScale == new Vector3(0.7470846f,0.7288626f , 0f))
			{
				GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0,0);
			}
		
		}

		void HandleShowResult(ShowResult result) {
        switch (result) {
			case ShowResult.Finished:
				// Example: a button passing 100 with 250 coins stored leaves 350; a skipped video
				// gives nothing, and neither does a failed one.
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + cashAdded);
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
	void HandleShowResult2(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			PlayerPrefs.SetInt ("freehealth", PlayerPrefs.GetInt ("freehealth") + 1);
			healthtext.text = PlayerPrefs.GetInt ("freehealth").ToString ();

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
		public void Congratulaion()
		{
			gos_Cong.SetActive(true);
		}
		/// <summary>
		/// Hides the congratulation panel and, while the weapon cache panel is open, the shop video
		/// button via the same scale test.
		/// </summary>
		public void CloseDialogue()
		{
			gos_Cong.SetActive(false);
			if((WeaponCaches.activeSelf)&&(GameObject.Find("shopWatchVideo").transform.localScale == new Vector3(0.7470846f,0.7288626f ,0f)))
			{
				GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0,0);
			}
		}
		
	}
}
