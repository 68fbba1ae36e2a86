/*
 * Runs the in-level UI. Each frame it toggles a rewarded-health button, refreshes the score board
 * from other game classes, and lets GameManager open the pause, game-over, knockout or completion
 * panels from static flags that gameplay code sets. UI buttons call BtnController with a string
 * name, and which branch runs depends on both that name and which panel object is active, so a
 * name like "Restart" or "Menu" acts differently per panel. Tournament progress lives in the
 * PlayerPrefs keys "Match" and "FinalMatch", which completion buttons advance and menu and restart
 * buttons reset. Rewarded videos go through Unity Ads, and their callbacks grant ammo or health.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GuiController : MonoBehaviour {

	public static bool pause=false;

	public GameObject startCam;
	public GameObject mainCam;
	
	public static bool gameOver;
	public static bool missionComplete;
	
	public static string strGameOverReason;

	public static string gunName;
	public static int gunBulletLeft;
	public static int gunAmmo;
	
	public string[] message;// for message text
	
	public GameObject bombDefuse;
	public Transform[]bombPos;
	private bool bombActive=false;
	public int pubRemain;
	
	/// <summary>
	/// bombs defused? or detroyed?
	/// </summary>
	public static int bombsDefused=0; 
	public static bool allDefused=false;
	
	/// <summary>
	/// orange color flash
	/// </summary>
	public GameObject detonateBackImage;
	
	/// <summary>
	/// yellow color flash
	/// </summary>
	public GameObject defuseBackImage;
	
	/// <summary>
	/// Panels....
	/// </summary>
	public GameObject loadingPanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject KnockoutPanal;
	public GameObject MissionCompletePanel;
	public GameObject MatchCompletePanel;
	public GameObject FinalMatchCompletePanel;
	public GameObject Tournamentloading;
	public GameObject quitpanal;
	public GameObject SettingPanel;

	public string[] Pole_BTeams;
	public Text Pole_BTeam;
	
	//mission complete text objects
	public Text missionBonusText;
	public Text timeBonusText;
	public Text totalScoreText;
	public Text timeText;
	public Text enemiesText;
	//mission complete text objects

	private bool isMissionCompleteAppeared = false;
	/// <summary>
	/// Computed each frame in Update as GameController.TotalEnemies minus the number of active
	/// objects tagged "Flash"; for example, 10 total and 3 tagged gives 7.
	/// </summary>
	private int remain;


	public GameObject gos_WatchVideo;
	public GameObject gos_Cong;
	public bool isWatchVideoShown;
	public GameObject LowResolution;
	public GameObject HighResolution;
	public GameObject directionLight;
	public GameObject rewardedhealthbtn;
	public Text VideoNotAvaiable;
	








	// Use this for initialization
	void Start () {
			
		// Time.timeScale is global and survives scene loads, so it is restored here in case a
		// pause or settings panel set it to 0 before the load.
		Time.timeScale=1;
		
		// Static fields keep their values across scene loads, so these flags are cleared before
		// GameManager first reads them.
		bombsDefused=0;
		bombActive=false;
		allDefused=false;

		pause=false;
		gameOver=false;
		missionComplete=false;
		isMissionCompleteAppeared = false;


		isWatchVideoShown = false;
		
		PlayerPrefs.SetInt("missionComplete",0);


		// A stored 0, which is also the default when the key was never written, selects the high
		// setting with the directional light on; any other value selects the low one. The
		// ResolutionLow and ResolutionHigh buttons toggle the same three objects.
		if (PlayerPrefs.GetInt("LowResolution") == 0) {
			HighResolution.SetActive (true);
			LowResolution.SetActive (false);
			directionLight.SetActive (true);
		} else {
			HighResolution.SetActive (false);
			LowResolution.SetActive (true);
			directionLight.SetActive (false);
		}


		// On a first run the settings panel is scheduled to open 15 seconds later. CallSetting
		// checks the flag again before acting.
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			Invoke ("CallSetting", 15f);

		}
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		// IAPManager.Instance must already be set when this runs. Banner and interstitial ads are
		// set up only while remove-ads has not been bought.
		if (!IAPManager.Instance.IsRemoveAds) {
				Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
				Heyzap.HZInterstitialAd.Fetch ();
			GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowBannerAds ();
		}

		Debug.Log("SelectLevel :" + PlayerPrefs.GetInt("SelectLevel"));
	}


	/// <summary>
	/// Marks the first run as done and freezes time while the settings panel is shown; the
	/// CloseSetting button sets timeScale back to 1.
	/// </summary>
	void CallSetting(){
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			PlayerPrefs.SetInt ("FirstTime", 1);
			SettingPanel.SetActive (true);
			Time.timeScale = 0f;
		}
	}




	void OnStartCamAnim(){
		startCam.SetActive(true);
		GameObject.Find("info").transform.localScale = new Vector2(1f,1f);
	}

	/// <summary>
	/// Requests an interstitial each time this component is enabled, so one can be ready when the
	/// pause button tries to show it.
	/// </summary>
	void OnEnable(){
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
	}

	
	/// <summary>
	/// Called from Update every frame. Pause is checked first, then gameOver, then missionComplete,
	/// so only the first true flag has any effect on a given frame.
	/// </summary>
	void GameManager()
	{
		//pause game
		if(pause)
		{
			PausePanel.SetActive(true);
		}
		//pause game
		
		
		//game over
		else if(gameOver)
		{
			// In tournament mode a loss shows the knockout panel instead of the normal game-over
			// panel.
			if(WeaponCaches.game_ModeSelected=="TournamentMode")
			{
				KnockoutPanal.SetActive(true);
				PausePanel.SetActive(false);
				GamePlayPanel.SetActive(false);
			}
			else
			{
				PausePanel.SetActive(false);
				GamePlayPanel.SetActive(false);
				GameOverPanel.SetActive(true);
			}
		}
		//game over
		
		
		//mission complete
		else if(missionComplete)
		{
			// The Match key (1, 2 or 3) picks the match-complete dialog and FinalMatch 1 picks the
			// final one. The shared latch lets only the first matching check run, so with Match 4
			// and FinalMatch 1 the final dialog is scheduled, while Match 1 with FinalMatch 1
			// shows the match dialog.
			if(WeaponCaches.game_ModeSelected =="TournamentMode")
			{
				//1
				if(PlayerPrefs.GetInt("Match") == 1 && !isMissionCompleteAppeared)
				{
					isMissionCompleteAppeared = true;
					Invoke("MatchCompleteDialogueAppear",1f);
				}
				
				//2
				if(PlayerPrefs.GetInt("Match") == 2 && !isMissionCompleteAppeared)
				{
					isMissionCompleteAppeared = true;
					Invoke("MatchCompleteDialogueAppear",1f);
				}
				
				//3
				if(PlayerPrefs.GetInt("Match") == 3 && !isMissionCompleteAppeared)
				{
					isMissionCompleteAppeared = true;
					// Random.Range with int bounds excludes the upper bound, so any index from 0
					// to Length-1 can be picked.
					Pole_BTeam.text = Pole_BTeams[UnityEngine.Random.Range( 0,Pole_BTeams.Length)];
					Invoke("MatchCompleteDialogueAppear",1f);
				}
				
				//complete tournament
				if(PlayerPrefs.GetInt("FinalMatch") == 1 && !isMissionCompleteAppeared)
				{
					isMissionCompleteAppeared = true;
					Invoke("FinalMatchCompleteDialogueAppear",1f);
				}
			}
			else
			{
				PausePanel.SetActive(false);
				GamePlayPanel.SetActive(false);
				if(!isMissionCompleteAppeared)
				{
					isMissionCompleteAppeared = true;
					Invoke("MissionCompleteDialogueAppear",1f);
				}
			}
		}
		//mission complete
	}
	
	void MissionCompleteDialogueAppear()
	{
		MissionCompletePanel.SetActive(true);
	}
	
	void MatchCompleteDialogueAppear()
	{
		MatchCompletePanel.SetActive(true);
	}
	
	void FinalMatchCompleteDialogueAppear()
	{
		FinalMatchCompletePanel.SetActive(true);
	}

	
	// Update is called once per frame
	void Update () {
		// The button shows while hit points are below 50 and no health video is in progress.
		// videowatch is set by WatchVideoForHealth and cleared only by VideoNotShow.
		if (FPSPlayer.instance.hitPoints < 50 && !videowatch) {
			rewardedhealthbtn.SetActive (true);
		} else {
			rewardedhealthbtn.SetActive (false);
		}
		//mission complete score board
		if(timeBonusText)
		{
			timeBonusText.text=MissionComplete.timeBonus+string.Empty;
			missionBonusText.text=MissionComplete.missionCompleteBonus+string.Empty;
			totalScoreText.text=PlayerPrefs.GetInt("TotalCoins")+string.Empty;
			
			string strTime = null;
			// Whole seconds are split into minutes and seconds with a leading zero on the minutes.
			// For example, 75.4 gives 1 and 15, shown as 01:15, and 125 gives 02:05.
			int seconds = (int)GameController.timeCount %60;
			int minutes = (int)GameController.timeCount /60;
			
			if(seconds < 10)
				strTime = "0"+minutes+":"+"0"+seconds;
			else
				strTime = "0"+minutes+":"+seconds;
			
			timeText.text = strTime;
			// Below 10 seconds the text turns red; nothing here sets it back.
			if(GameController.timeCount < 10)
			{
				timeText.color = Color.red;
			}
			
			
			// Skipped in the scene named "tutorial". Application.loadedLevelName is the legacy way
			// to read the active scene name.
			if(Application.loadedLevelName !="tutorial"){
				remain = GameController.TotalEnemies - (GameObject.FindGameObjectsWithTag("Flash").Length);
				// For BIKEIndex below 3 the label shows total/remaining; otherwise it shows the
				// coin total.
				if(PlayerSelection_Script.BIKEIndex <3)
					enemiesText.text = GameController.TotalEnemies+"/"+remain;
				else
					enemiesText.text = PlayerPrefs.GetInt("TotalCoins")+string.Empty;
			}
		}
		//mission complete score board
		GameManager ();
	}
	
	/// <summary>
	/// Entry point for every UI button. The panel blocks are separate ifs, not else-ifs, and
	/// GameObject.Find returns only active objects, so whichever named panels are active decide
	/// which blocks react. If two such panels are active together, one name can act in both.
	/// </summary>
	public void BtnController(string btnName)
	{
		if(btnName == "Pause")
		{
			GamePlayPanel.SetActive(false);
			PausePanel.SetActive(true);
			pause = true;
			// When ads are not removed, pausing shows an interstitial. If the first provider has
			// none ready, it falls back to the Admob object's interstitial and then requests the
			// next one.
			if (!IAPManager.Instance.IsRemoveAds) {
				if (Heyzap.HZInterstitialAd.IsAvailable ()) {
					Heyzap.HZInterstitialAd.Show ();
				} else {
						
					GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
					GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
				}

			}
		
			// Time is frozen after the ad call; Resume and the quit panel's "no" button restore
			// it.
			Time.timeScale = 0f;
		}
		//pause panel buttons
		if(GameObject.Find("PausePanel"))
		{
			//resume button
			if(btnName == "Resume")
			{
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				Time.timeScale=1;
			}
			//restart button
			else if(btnName == "Restart")
			{
				// Restarting a tournament goes back to the first match in PaintballArea01 rather
				// than reloading the current scene.
				if(WeaponCaches.game_ModeSelected =="TournamentMode")
				{
					PlayerPrefs.SetInt("Match",1);
					SceneManager.LoadScene("PaintballArea01");
				}
				else 
				{
					Application.LoadLevel(Application.loadedLevel);
					
				}	
				Time.timeScale=1;
			}
			//restart button
			
			else if(btnName == "Menu")
			{
				if(WeaponCaches.game_ModeSelected=="TournamentMode")
				{
					// In tournament mode leaving asks for confirmation through the quit panel. Its
					// "yes" and "no" buttons are handled in the QuitTournament block below, which
					// runs when an active object of that name exists.
					quitpanal.SetActive(true);
				}
				else
				{	
					Time.timeScale=1;
					SliderController.dogSelection=false;
					SceneManager.LoadScene("Menu");
					// LoadScene finishes on the following frame, so the loading panel activated
					// here is still shown while the load happens.
					loadingPanel.SetActive(true);
					
					PlayerPrefs.SetInt("Match",1);
				}
			}
		}
		//pause panel buttons
		
		
		//Quit Match button
		if(GameObject.Find("QuitTournament"))
		{
			if(btnName == "yes")
			{
				Time.timeScale=1;
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
				PlayerPrefs.SetInt("Match",1);
				
			}
			else if(btnName == "no")
			{
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
				quitpanal.SetActive(false);
				Time.timeScale=1;
			}
		}
		//Quit Match button
		
		
		//game  over
		if(GameObject.Find("GameOverPanel"))
		{
			//restart button
			if(btnName == "Restart")
			{
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
			}
			//restart button
			
			//menu button
			else if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
			}
			//menu button
			
			//Dog Selection button
			else if(btnName == "DogSelection")
			{
				// dogSelection is static, so the true value is still set when the Menu scene
				// loads.
				SliderController.dogSelection=true;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
			}
			//Dog Selection button
		}
		//game   over
		
		
		//Knockout
		if(GameObject.Find("Knockout"))
		{
			//restart button
			if(btnName == "Restart")
			{
				if(WeaponCaches.game_ModeSelected =="TournamentMode")
				{
					PlayerPrefs.SetInt("Match",1);
					SceneManager.LoadScene("PaintballArea01");
				}
				Time.timeScale=1;
			}
			
			//restart button
			
			//menu button
			else if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
				PlayerPrefs.SetInt("Match",1);
			}
			//menu button
		}
		//Knockout
		
		
		//mission complete
		if(GameObject.Find("MissionCompletePanel"))
		{
			//next button
			if(btnName == "Next")
			{
				Time.timeScale=1;
				loadingPanel.SetActive(true);
				Application.LoadLevel(Application.loadedLevel);
			}
			//next button
			
			
			
			//menu button
			else if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
			}
			//menu button
			
			else if(btnName == "DogSelection")
			{
				SliderController.dogSelection=true;
				PlayerSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive(true);
				
				SceneManager.LoadScene("Menu");
			}
			else if(GameObject.Find("NextMatch"))
			{
				//btn next
				if(btnName == "NextMatch")
				{
					PlayerPrefs.SetInt("Match",2);
					SceneManager.LoadScene("PaintballArea01");
					Tournamentloading.SetActive(true);
				}
				//btn  next
			}
		}
		//mission complete
		
		
		//Match Complete
		if(GameObject.Find("MatchComplete"))
		{
			//Next 1
			if(btnName == "NextMatch1")
			{
				PlayerPrefs.SetInt("Match",2);
				SceneManager.LoadScene("PaintballArea01");
				Tournamentloading.SetActive(true);
			}
			
			
			//Next2
			if(btnName == "NextMatch2")
			{
				PlayerPrefs.SetInt("Match",3);
				SceneManager.LoadScene("PaintballArea01");
				Tournamentloading.SetActive(true);
			}
			
			//Next 3
			if(btnName == "NextMatch3")
			{
				PlayerPrefs.SetInt("Match",4);
				PlayerPrefs.SetInt("FinalMatch",1);
				SceneManager.LoadScene("PaintballArea01");
				Tournamentloading.SetActive(true);
			}
			
			//menu
			if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
				PlayerPrefs.SetInt("Match",1);
				PlayerPrefs.SetInt("FinalMatch",0);
			}
			
			//restart
			if(btnName == "Restart")
			{
				PlayerPrefs.SetInt("Match",1);
				SceneManager.LoadScene("PaintballArea01");
			}
		}
		
		
		//Final Match Complete
		if(GameObject.Find("FinalMatchComplete"))
		{
			//restart
			if(btnName == "Restart")
			{
				// Both keys are reset so a new tournament starts at match 1 without the final
				// flag.
				PlayerPrefs.SetInt("Match",1);
				PlayerPrefs.SetInt("FinalMatch",0);
				SceneManager.LoadScene("PaintballArea01");
			}
			//restart
			
			//menu
			if(btnName == "Menu")
			{
				SliderController.dogSelection=false;
				SceneManager.LoadScene("Menu");
				loadingPanel.SetActive(true);
				PlayerPrefs.SetInt("Match",1);
				PlayerPrefs.SetInt("FinalMatch",0);
			}
			//menu
		}

		// The ammo reward video resumes time first, since the button may be pressed while time is
		// frozen. If no video is ready, the congratulation dialog is closed and VideoNotShow runs
		// two seconds later.
		if (btnName == "WatchVideo") {
			if (!IAPManager.Instance.IsRemoveAds) {
				Time.timeScale = 1;
				var options = new ShowOptions {
					resultCallback = HandleShowResult
				};
				if (UnityEngine.Advertisements.Advertisement.IsReady (zoneId)) {
					//Show the video
					Debug.Log ("My Unity Ad is shown!");
					UnityEngine.Advertisements.Advertisement.Show (zoneId, options);
				} else {
					
					CloseDialogue ();
					Invoke ("VideoNotShow", 2);
				}
			}

		}

		if (btnName == "ResolutionLow") {
			PlayerPrefs.SetInt("LowResolution",1);
			LowResolution.SetActive (true);
			HighResolution.SetActive (false);
			directionLight.SetActive (false);
		} else if (btnName == "ResolutionHigh") {
			PlayerPrefs.SetInt("LowResolution",0);
			HighResolution.SetActive (true);
			LowResolution.SetActive (false);
			directionLight.SetActive (true);
		} else if (btnName == "CloseSetting") {
			Time.timeScale=1;
			SettingPanel.SetActive (false);
		} else if (btnName == "SettingPanel") {
			Time.timeScale=0f;
			SettingPanel.SetActive (true);
			Debug.Log ("SDas");

		}

	}

	/// <summary>
	/// Only a finished video grants ammo, through SelectGun on the object named SeletedGuns, and
	/// swaps the watch-video prompt for the congratulation dialog. A skipped video changes nothing,
	/// and a failed one only closes the dialog.
	/// </summary>
	private void HandleShowResult (UnityEngine.Advertisements.ShowResult result) {
			switch (result) {
			case UnityEngine.Advertisements.ShowResult.Finished:
				Time.timeScale=1;
				GameObject.Find ("SeletedGuns").GetComponent<SelectGun> ().WeaponAmmoAddedOnWatchVideo ();
				CloseDialogue ();
				Congratulaion ();
				isWatchVideoShown = false;
				break;
			case UnityEngine.Advertisements.ShowResult.Skipped:
				Debug.LogWarning ("Video was skipped.");


				break;
			case UnityEngine.Advertisements.ShowResult.Failed:
				Debug.LogWarning ("Video failed to show.");
				CloseDialogue ();
				break;
			}
		}

	public void Congratulaion(){

		gos_WatchVideo.SetActive (false);
		gos_Cong.SetActive (true);

	}

	public void CloseDialogue(){
		gos_Cong.SetActive (false);
	}


	/// <summary>
	/// videowatch is set before anything else so Update keeps the health button hidden during
	/// playback. It is cleared only when no video was ready, through VideoNotShow.
	/// </summary>
	public void WatchVideoForHealth(string health){
		videowatch = true;
		rewardedhealthbtn.SetActive (false);
		var options = new ShowOptions {
			resultCallback = HandleShowResult2
		};
		if (UnityEngine.Advertisements.Advertisement.IsReady (zoneId)) {
			//Show the video
			Debug.Log ("My Unity Ad is shown!");
			UnityEngine.Advertisements.Advertisement.Show (zoneId, options);
		} else {
			VideoNotAvaiable.gameObject.SetActive (true);
			Invoke ("VideoNotShow", 2);
		}
	}

	private void HandleShowResult2 (UnityEngine.Advertisements.ShowResult result) {
		switch (result) {
		case UnityEngine.Advertisements.ShowResult.Finished:
			// A finished video adds 50 hit points; for example, 30 becomes 80.
			FPSPlayer.instance.hitPoints = FPSPlayer.instance.hitPoints + 50;

			break;
		case UnityEngine.Advertisements.ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case UnityEngine.Advertisements.ShowResult.Failed:
			Debug.LogWarning ("Video failed to show.");

			break;
		}
	}
	/// <summary>
	/// Runs two seconds after a video could not be shown. It hides the not-available text, offers
	/// the health button again and clears videowatch.
	/// </summary>
	private void VideoNotShow(){
		VideoNotAvaiable.gameObject.SetActive (false); 
		rewardedhealthbtn.SetActive (true);
		videowatch = false;
	}


	[HideInInspector]bool videowatch = false;


	void OnDestroy(){
		
	}





	/// <summary>
	/// Unity Ads placement id used by both the ammo and the health reward paths.
	/// </summary>
	string zoneId = "rewardedVideo";







}
