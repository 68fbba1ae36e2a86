/*
 * After a three-second wait, loads the tutorial scene for a player who has not watched it,
 * otherwise the arena chosen by PlayerSelection_Script.BIKEIndex; unless ads were removed, it then
 * shows a Unity ad and destroys both banner views.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Loading : MonoBehaviour {

	IEnumerator Start () {

		// This ad check guards only the tutorial test below it; the three-second wait runs in
		// every case.
		if(!IAPManager.Instance.IsRemoveAds)
		if (PlayerPrefs.GetString("tutorial")=="watched") {
			Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
		}
			yield return new WaitForSeconds(3);
		
		if (PlayerPrefs.GetString("tutorial")!="watched") {
			SceneManager.LoadScene ("tutorial");
		}  
		else {
			// Arenas load only from a scene whose name contains Menu; indexes 0 to 3 load areas 01
			// to 04, and any other index loads nothing.
			if (SceneManager.GetActiveScene ().name.Contains ("Menu")&&PlayerSelection_Script.BIKEIndex==3) {
				SceneManager.LoadScene ("PaintballArea04");
			} else
			if (SceneManager.GetActiveScene ().name.Contains ("Menu")&&PlayerSelection_Script.BIKEIndex==0) {
				SceneManager.LoadScene ("PaintballArea01");
			}
			 else
			 if (SceneManager.GetActiveScene ().name.Contains ("Menu")&&PlayerSelection_Script.BIKEIndex==1) {
				SceneManager.LoadScene ("PaintballArea02");
			} else
			if(SceneManager.GetActiveScene().name.Contains("Menu")&&PlayerSelection_Script.BIKEIndex==2)
			{
				SceneManager.LoadScene ("PaintballArea03");
			}
				
		
		}

		if(!IAPManager.Instance.IsRemoveAds)
		if (PlayerPrefs.GetString("tutorial")=="watched"){
			Advertisement.Show();	
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerViewLeft.Destroy ();
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().bannerViewRight.Destroy ();
		}
		Time.timeScale = 1;
	}
}
