/*
 * Pays the mission reward each time the completion screen is enabled: a flat bonus that depends on
 * the stored SelectLevel, plus a time bonus for levels 0 to 5, added to TotalCoins. It then
 * advances SelectLevel, marks a further level of the current arena unlocked, and unlocks the
 * TeamUp and Survival modes at set levels. The bonuses stay in the static fields after the screen
 * is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionComplete : MonoBehaviour {
	public static int missionCompleteBonus;
	public static int timeBonus;

	void OnEnable () {
		missionCompleteBonus = 0;
		// Integer division truncates: a timeCount of 125 gives a time bonus of 12, so level 2 pays
		// 30 + 12 = 42 coins.
		timeBonus = (int)(GameController.timeCount/10);
		// Flat bonuses: 20 for levels 0 and 1, then 30 up to 100 in steps of 10 for levels 2 to 9,
		// and 150 for 10 to 15; any other level keeps a bonus of 0 and adds no coins.
		if (PlayerPrefs.GetInt("SelectLevel")==0) {
			missionCompleteBonus = 20;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
		} else
		if (PlayerPrefs.GetInt("SelectLevel")==1) {
			missionCompleteBonus = 20;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
		} else
		if (PlayerPrefs.GetInt("SelectLevel")==2) {
			missionCompleteBonus = 30;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
		} else

		if (PlayerPrefs.GetInt("SelectLevel")==3) {
			missionCompleteBonus = 40;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
		} else if (PlayerPrefs.GetInt("SelectLevel")==4) {
			missionCompleteBonus = 50;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
		
		} else if (PlayerPrefs.GetInt("SelectLevel")==5) {
			missionCompleteBonus = 60;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus+timeBonus);
	
			} else if (PlayerPrefs.GetInt("SelectLevel")==6) {
				missionCompleteBonus = 70;
				// From level 6 on the time bonus is still computed but not paid.
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
				
			} else if (PlayerPrefs.GetInt("SelectLevel")==7) {
				missionCompleteBonus = 80;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		} else if (PlayerPrefs.GetInt("SelectLevel")==8) {
			missionCompleteBonus = 90;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
			
		} else if (PlayerPrefs.GetInt("SelectLevel")==9) {
			missionCompleteBonus = 100;
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
			
		} else if (PlayerPrefs.GetInt("SelectLevel")==10) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
					
				} else if (PlayerPrefs.GetInt("SelectLevel")==11) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
					
				} else if (PlayerPrefs.GetInt("SelectLevel")==12) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
					
				} else if (PlayerPrefs.GetInt("SelectLevel")==13) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
					
				} else if (PlayerPrefs.GetInt("SelectLevel")==14) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
					
				} else if (PlayerPrefs.GetInt("SelectLevel")==15) {
					missionCompleteBonus = 150;
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus);
		}
			// Example: finishing level 2 with index 1 sets SelectLevel to 3 and city_Level4 to 1,
			// since the key uses the new level plus one; index 3 sets no level key.
			if (PlayerPrefs.GetInt("SelectLevel")<16) 
			{
			PlayerPrefs.SetInt("SelectLevel",PlayerPrefs.GetInt("SelectLevel")+1);
				if (PlayerSelection_Script.BIKEIndex == 0) {
					PlayerPrefs.SetInt ("aztec_Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1), 1);
				}
				if (PlayerSelection_Script.BIKEIndex == 1) {
					PlayerPrefs.SetInt ("city_Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1), 1);
				}
				if (PlayerSelection_Script.BIKEIndex == 2) {
					PlayerPrefs.SetInt ("dust_Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1), 1);
				}
				Debug.Log(PlayerSelection_Script.loadedLevelName + " :SelectLevel :" + PlayerPrefs.GetInt ("SelectLevel")+ "city_Level :" + PlayerPrefs.GetInt ("city_Level2") + "Valie"+ PlayerPrefs.GetInt ("city_Level" + (PlayerPrefs.GetInt ("SelectLevel") + 1)));
			
			// Levels are checked after the increment, so TeamUp unlocks on finishing level 0 and
			// Survival on finishing level 2.
			if(PlayerPrefs.GetInt("SelectLevel") == 1)
			{
				PlayerPrefs.SetInt("TeamUp_UnLocked",1);
			}
			if(PlayerPrefs.GetInt("SelectLevel") == 3)
			{
				PlayerPrefs.SetInt("Survival_UnLocked",1);
			}
		}
	}
}
