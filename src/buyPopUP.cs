/*
 * Handles the purchase confirmation popup. Yes marks the selected bike as bought and charges
 * coins, and either answer returns to the selection screen and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyPopUP : MonoBehaviour {

    public GameObject dogSelection;
    public Text dogPriceText;
    public static int BIKECost;
    void Start () {
		
	}
	public void BtnController(string btnName)
    {
        // Names other than Yes or No match no case and change nothing.
        switch(btnName)
        {
            case "Yes":
				        PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
						// The price depends on the index: 1 costs 3000, 2 costs 5000 and 3 costs
						// 10000. Any other index is marked as bought with no coins taken.
						if (PlayerSelection_Script.BIKEIndex == 1)
				        {
				            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 3000);
				        }
                        if (PlayerSelection_Script.BIKEIndex == 2)
                        {
                            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 5000);
                        }
                        if (PlayerSelection_Script.BIKEIndex == 3)
                        {
                            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 10000);
                        }
                        Debug.Log("Yes :" + PlayerSelection_Script.BIKEIndex);
                dogSelection.SetActive(true);
                  this.gameObject.SetActive(false);

                break;
            case "No":
                dogSelection.SetActive(true);
                  this.gameObject.SetActive(false);
  
                break;
        }
    }
}
