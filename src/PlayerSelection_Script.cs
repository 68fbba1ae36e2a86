/*
 * Drives the arena selection screen: Next and Previous cycle the static BIKEIndex through the
 * arena meshes, and showBIKEINFO sets the title and whether Play or Buy shows from an
 * isBIKE<index>Purchased key in PlayerPrefs. Buy checks TotalCoins against a fixed price per
 * arena; Play and PlayLevel move on to colour or level selection. BIKEIndex is read by the
 * loading, mission and reward scripts, so it carries the choice across panels and scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour {


	public GameObject buyButton;
	public GameObject playButton;
	public GameObject dogSelection;
	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;
	public GameObject colorSelection,levelSelection;
	public GameObject gos_LeftArrow;
	public GameObject gos_RightArrow;
	public GameObject MyCamera;
	public string animation_name;
	/// <summary>
	/// Static so the choice survives scene loads; the main menu resets it to 0 on enable.
	/// </summary>
	public static int BIKEIndex = 0;
	public GameObject menuObj;
	public GameObject[] BIKEMeshObjs;
	public Text  BIKEPriceDisplayText;
	public Text headingText;
	/// <summary>
	/// Rewritten every frame by Update from BIKEIndex.
	/// </summary>
	public static string loadedLevelName;
	
	static Dictionary<string, int> fb;
	void Start()
	{
		// Shows the mesh for the current choice; BIKEIndex must be below the array length here.
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		Time.timeScale = 1;
	}
	void OnEnable(){

			dogSelection = this.gameObject;
		// At index 3 the arrows are hidden, so the choice cannot change from this screen.
		if(BIKEIndex == 3)
		{
			gos_LeftArrow.SetActive(false);
			gos_RightArrow.SetActive(false);
		}
	
	}

	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)) {
			menuObj.SetActive(true);
			gameObject.SetActive(false);

		}
		
	
		if(BIKEIndex ==0)
			loadedLevelName = "Only_de_city";
		
		else if(BIKEIndex ==1)
			loadedLevelName = "Only_de_city";
		
		else if(BIKEIndex ==2)
			loadedLevelName = "Only_de_aztec";
		
		else if(BIKEIndex ==3)
			loadedLevelName = "snow";
		
	
		if(BIKEIndex == 0){
			
		}else{
			playButton.SetActive(true);
			buyButton.SetActive(false);
		}
		
	}

	public void BtnController(string btnName)
	{	
		switch(btnName){
			
		case "Next":
				{
					showNextBIKE();
				}
			break;
		case "Previous":
				{
					showPreviousBIKE();
				}
			break;
		case "Play":
				{
					colorSelection.SetActive(true);
					gameObject.SetActive(false);
					// Play also shows the interstitial from the Admob object's InterstitialAdTest.
					GameObject.Find ("Admob").GetComponent<InterstitialAdTest> ().ShowInterstitial ();
				}
			break;
			case "PlayLevel":
				{
						levelSelection.SetActive(true);
						gameObject.SetActive(false);
					
				
				}
				break;
		case "Buy":
				{
					purchaseBIKEs();
				}
			break;
			case "buyBack":
				{
					buyPopUpFailed.SetActive(false);
					
					
				}
				break;
			
		case "Back":
				{
					menuObj.SetActive(true);
					gameObject.SetActive(false);
				}
			break;
		}
		
		
	}

	void showNextBIKE()
	{
		// Wraps past the end: with five meshes, index 4 goes to 0; all meshes are hidden before
		// the chosen one is shown.
		BIKEIndex++;
		if(BIKEIndex > (BIKEMeshObjs.Length-1))
		{
			BIKEIndex = 0;
		}
		
		for(int i = 0;i <= BIKEMeshObjs.Length-1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		showBIKEINFO();
	}
	
	void showPreviousBIKE()
	{
		// Wraps below zero to the last mesh, e.g. 0 goes to 4 with five meshes.
		BIKEIndex--;
		if(BIKEIndex < 0)
		{
			BIKEIndex = (BIKEMeshObjs.Length-1);
		}
		
		for(int i = 0;i <= BIKEMeshObjs.Length-1;i++)
		{
			BIKEMeshObjs[i].SetActive(false);
		}
		
		BIKEMeshObjs[BIKEIndex].SetActive(true);
		showBIKEINFO();
	}

	/// <summary>
	/// Index 0 is always playable; indexes 1 to 4 show Play only when their purchase key holds 1,
	/// which SliderController writes after a finished video, and Buy otherwise; other indexes
	/// change nothing.
	/// </summary>
	void showBIKEINFO()
	{
		switch(BIKEIndex)
			{
				case 0:
				animation_name = "dog1";
					headingText.text =" City ";
				BIKEPriceDisplayText.text = " ";
				playButton.SetActive(true);
				buyButton.SetActive(false);
						break;
				case 1:
				animation_name = "dog2";
					headingText.text ="De_Dust";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0)==1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
					BIKEPriceDisplayText.text = string.Empty;
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}

				break;
				case 2:
				animation_name = "dog3";
					headingText.text ="De_Nuke";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0)==1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
					BIKEPriceDisplayText.text = string.Empty;
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				break;
		
			case 3:
				animation_name = "dog4";
					headingText.text ="De_Aztec";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0)==1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
					BIKEPriceDisplayText.text = string.Empty;
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				break;
		
			case 4:
				animation_name = "dog5";
					headingText.text ="snow";
				if(PlayerPrefs.GetInt("isBIKE"+BIKEIndex+"Purchased",0)==1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
					BIKEPriceDisplayText.text = string.Empty;
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				break;
		}
	}
		
	/// <summary>
	/// Prices are 3000, 5000, 10000 and 10000 coins for indexes 1 to 4; with enough coins it stores
	/// the price in buyPopUP.BIKECost and opens the success popup, with no coins taken here.
	/// Example: 4200 coins at index 2 opens the failure popup.
	/// </summary>
	void purchaseBIKEs()
	{
		Debug.Log("purchaseDog Index:" + BIKEIndex);
		switch(BIKEIndex)
		{

		case 1: 
			if(PlayerPrefs.GetInt("TotalCoins") >= 3000)
			{
				buyPopUP.BIKECost = 3000;
					buyPopUpSuccess.SetActive(true);
			}
			else
				buyPopUpFailed.SetActive(true);

			break;
		case 2:
				if(PlayerPrefs.GetInt("TotalCoins") >= 5000)
			{
				buyPopUP.BIKECost = 5000;
					buyPopUpSuccess.SetActive(true);
			}
			else
				buyPopUpFailed.SetActive(true);
			break;
		case 3:
				if(PlayerPrefs.GetInt("TotalCoins") >= 10000)
			{
				buyPopUP.BIKECost = 10000;
					buyPopUpSuccess.SetActive(true);
			}
			else
				buyPopUpFailed.SetActive(true);
			break;
		case 4:
				if(PlayerPrefs.GetInt("TotalCoins") >= 10000)
			{
				buyPopUP.BIKECost = 10000;
					buyPopUpSuccess.SetActive(true);
			}
			else
				buyPopUpFailed.SetActive(true);
			break;
		
		}
		
	}
	
}
