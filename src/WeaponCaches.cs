/*
 * Drives the shop and mode menu. Start reads saved purchase flags from PlayerPrefs to label each
 * weapon, health, bot and gun slot with its price or "Purchased", highlights the selected bot, and
 * preloads an interstitial ad unless ads were removed. UI buttons call Btn_Controller with a
 * string, which swaps the active panels and records the chosen mode in a static field, or call a
 * Purchase method with a slot index as text. A purchase subtracts from the shared "TotalCoins"
 * key, sets an "is<Kind><index>Purchased" flag to 1, relabels the slot, scales up the shared
 * result popup and disables the clicked button. PlayerPrefs is the only state shared with later
 * sessions, so the labels Start builds depend on the keys the purchase methods write.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Every public reference is wired in the Inspector. Start and the button handlers use these
/// references without null checks, so an unassigned panel, text or button throws a
/// NullReferenceException on first use.
/// </summary>
public class WeaponCaches : MonoBehaviour
{
    public GameObject gos_Menu;
	public GameObject gos_Mode;
    public GameObject gos_MissionSelection;
    public GameObject TournamentPanel;
    /// <summary>
    /// Made visible by the "play" button once the tournament panel is open; nothing here hides it
    /// again.
    /// </summary>
    public GameObject TournamentLoading;
    public GameObject gos_WeaponSystem;
    public GameObject gos_GunSystem;
    public GameObject gos_HealthSystem;
    public GameObject gos_BotSystem;
    /// <summary>
    /// Parent of the shop. It is hidden when moving to mode or mission selection and shown again
    /// when a mode is picked or a bot is selected.
    /// </summary>
    public GameObject weaponCache;
    public GameObject gos_TeamUpPopUp;
    public GameObject gos_SurvivalPopUp;
    /// <summary>
    /// Opened by the "halmat" and "jacket" buttons in Btn_Controller; "cross" closes both together.
    /// </summary>
    public GameObject halmatpanal;
    public GameObject jacketpanal;
    /// <summary>
    /// Their Animator components are switched off once gun slot 5 or 6 respectively is owned. This
    /// happens both in Start and right after purchase, so the animation stays stopped for owned
    /// items across sessions.
    /// </summary>
    public GameObject halmatbtn;
    public GameObject jacketbtn;
    /// <summary>
    /// Text inside the shared popup. Each purchase outcome overwrites both texts, except the bot
    /// "Already Purchased" branch, which only sets buyAlert and leaves the popup's scale as it was.
    /// </summary>
    public Text buyAlert;
    public Text sorryCongo;
    public static bool IsHealth;

    /// <summary>
    /// These index fields are overwritten with each click's parsed argument and only describe the
    /// click in progress.
    /// </summary>
    public int WeaponIndex; //Buttons weapon index for buying
    public int GunIndex; //Buttons gun index for buying gun
    public int HealthIndex; //Button index for buying Health
	public int BotIndex; //Buttons bot index for buying
    /// <summary>
    /// One highlight object per bot, in the same order as BotPrice. SelectedColorEnabled walks
    /// BotPrice.Length entries, so this array must be at least that long.
    /// </summary>
    public GameObject[] gos_bot_Selected;

    /// <summary>
    /// Each Text array is indexed in step with its price array. Start reads Price[i] for every i
    /// below Text.Length, so a price array shorter than its text array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public Text[] HealthText; //Shows the Prices of the item
    public Text[] WeaponText; //Shows the Prices of the item
	public Text[] BotText; //Shows the Prices of the item
    public Text[] GunText; //Shows the Prices of the item

    /// <summary>
    /// Prices are compared with TotalCoins using &gt;=, so an item costing exactly the balance can
    /// be bought and leaves 0 coins.
    /// </summary>
    public int[] WeaponPrice; //Weapon Items Price
    public int[] HealthPrice; //Health Item Prices
	public int[] BotPrice; //Bot Items Price
    public int[] GunPrice; //Gun Item Prices

    /// <summary>
    /// Static, so it outlives this component. Btn_Controller sets it to the exact button string:
    /// TrainMode, ArcadeMode, TeamUpMode, SurvivalMode or TournamentMode.
    /// </summary>
    public static string game_ModeSelected;

	/// <summary>
	/// Runs once before the first frame. It syncs every price label with the saved flags, refreshes
	/// the bot highlight, then requests an interstitial so one is already loading before
	/// MissionSelection tries to show it.
	/// </summary>
	void Start()
	{
        //Keep this Particular Weapon Purchased to avoid unwanted condition
        PlayerPrefs.SetInt("isWeapon" + 0 + "Purchased", 1);

        //Logic to show Prices and remove the Prices of the Items if Purchased
        for (int i = 0; i < WeaponText.Length; i++)
        {
            // Slot 0 is labelled Free whatever its price, since its flag is forced to 1 just above
            // and PurchaseWeapons never charges for it.
            if (i == 0)
            {
                WeaponText[i].text = "Free";
            }
            else if (PlayerPrefs.GetInt("isWeapon" + i + "Purchased") == 1)
            {
                WeaponText[i].text = "Purchased";
            }
            else
            {
                // PlayerPrefs.GetInt returns 0 for a key that was never set, so on a fresh install
                // every weapon slot except 0 falls through to its price. For example, a
                // WeaponPrice[2] of 500 shows as "500".
                WeaponText[i].text = "" + WeaponPrice[i];
            }
        }

        for (int i = 0; i < HealthText.Length; i++)
        {
            // Same rule as the weapons, keyed by isHealth<i>Purchased, with no free slot.
            if (PlayerPrefs.GetInt("isHealth" + i + "Purchased") == 1)
            {
                HealthText[i].text = "Purchased";
            }
            else
            {
                HealthText[i].text = "" + HealthPrice[i];
            }
        }

        for (int i = 0; i < BotText.Length; i++)
        {
            // Bot labels only carry a price or Purchased; which bot is active is shown separately
            // by the gos_bot_Selected images.
            if (PlayerPrefs.GetInt("isBot" + i + "Purchased") == 1)
            {
                BotText[i].text = "Purchased";
            }
            else
            {
                BotText[i].text = "" + BotPrice[i];
            }
        }

        //Logic to show Prices and remove the Prices of the Items if Purchased
        for (int i = 0; i < GunText.Length; i++)
        {
            if (PlayerPrefs.GetInt("isGun" + i + "Purchased") == 1)
            {
                GunText[i].text = "Purchased";
                // Gun slots 5 and 6 also stop the Animator on the halmat and jacket buttons,
                // matching what PurchaseGuns does at purchase time, so an owned item stays still
                // after a restart.
                if (i == 5)
                {
                    halmatbtn.GetComponent<Animator>().enabled = false;
                }
                if (i == 6)
                {
                    jacketbtn.GetComponent<Animator>().enabled = false;
                }
            }
            else
            {
                GunText[i].text = "" + GunPrice[i];
            }


        }

        // Must come after the label loops. It highlights the bot whose index is saved in GetBot,
        // which reads as 0 when never set, so bot 0 is highlighted on a fresh install.
        SelectedColorEnabled();

        //Admob Ads Load
        if (!IAPManager.Instance.IsRemoveAds)
        {
            // GameObject.Find only searches active objects by name, so a missing, inactive or
            // renamed Admob object throws here. When IAPManager reports ads removed, no ad is
            // requested at all.
            GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        }
    }

	//Button Controller Functions
	public void Btn_Controller(string btnName)
	{
		//Health Button
	    if (btnName == "Health")
	    {
	        // Btn_Controller tests btnName with separate if statements. The names are distinct, so
	        // at most one branch runs and an unrecognised name changes nothing. Each of the four
	        // shop tabs (Health, Weapon, Bots, GunPurchasing) shows its own panel and hides the
	        // other three.
	        gos_HealthSystem.SetActive(true);
	        gos_WeaponSystem.SetActive(false);
	        gos_BotSystem.SetActive(false);
	        gos_GunSystem.gameObject.SetActive(false);
	    }
        //Weapon Button
        if (btnName == "Weapon")
	    {
	        gos_WeaponSystem.SetActive(true);
	        gos_HealthSystem.SetActive(false);
            gos_BotSystem.SetActive(false);
            gos_GunSystem.gameObject.SetActive(false);
        }

        if (btnName == "Bots")
        {
            gos_BotSystem.SetActive(true);
            gos_WeaponSystem.SetActive(false);
            gos_HealthSystem.SetActive(false);
            gos_GunSystem.gameObject.SetActive(false);
        }

        //Guns Button
        if (btnName == "GunPurchasing")
	    {
	        gos_BotSystem.SetActive(false);
	        gos_WeaponSystem.SetActive(false);
	        gos_HealthSystem.SetActive(false);
	        gos_GunSystem.gameObject.SetActive(true);
        }

		//ModeSelection Button
		if(btnName == "ModeSelection") {
			// Swaps the shop for the mode list. ModeBack later closes the mode list to the main
			// menu, not back to the shop.
			gos_Mode.SetActive(true);
            weaponCache.SetActive(false);
        }

        if (btnName == "TrainMode")
        {
            //Show Weapon Cache Menu
            PlayerSelection_Script.BIKEIndex = 3;
            // Each solo mode stores its own button string in game_ModeSelected, then reopens the
            // shop on the gun tab with the mode list hidden. Train mode also sets
            // PlayerSelection_Script.BIKEIndex to 3 just before this.
            game_ModeSelected = btnName;
            weaponCache.SetActive(true);

            //Hide Bot Menu
            gos_BotSystem.SetActive(false);
             gos_GunSystem.gameObject.SetActive(true);
            gos_Mode.SetActive(false);
        }

        if (btnName == "ArcadeMode")
		{
            //Show Weapon Cache Menu
            game_ModeSelected = btnName;
            weaponCache.SetActive(true);

			//Hide Bot Menu
			gos_BotSystem.SetActive(false);
            gos_GunSystem.gameObject.SetActive(true);
			gos_Mode.SetActive(false);
		}

		if (btnName == "TeamUpMode")
		{
            //Show Weapon Cache Menu
            game_ModeSelected = btnName;
            // Team play opens the shop on the bot tab instead of guns, so a helper bot is picked
            // first. The BotSelected button then moves on to the gun tab.
            gos_BotSystem.SetActive(true);
			weaponCache.SetActive(true);

            gos_GunSystem.gameObject.SetActive(false);
            gos_Mode.SetActive(false);
		}

		if(btnName == "SurvivalMode") {
            //Show Weapon Cache Menu
            game_ModeSelected = btnName;
		    weaponCache.SetActive(true);

            //Hide Bot Menu
            gos_BotSystem.SetActive(false);
            gos_GunSystem.gameObject.SetActive(true);
		    gos_Mode.SetActive(false);
		}

        if (btnName == "TournamentMode")
        {
            // Tournament skips the shop: it saves Match as 1 and opens the tournament panel.
            // TournamentBack closes that panel to the main menu, and "play" shows the loading
            // object.
            PlayerPrefs.SetInt("Match",1);
            game_ModeSelected = btnName;
            TournamentPanel.SetActive(true);
            gos_Mode.SetActive(false);
        }

        if (btnName == "BotSelected")
		{
			// Shows the same layout as the solo modes but does not touch game_ModeSelected, so the
			// team mode recorded earlier is kept.
			weaponCache.SetActive(true);
			gos_BotSystem.SetActive(false);
            gos_GunSystem.gameObject.SetActive(true);
			gos_Mode.SetActive(false);
		}

		//Set Mission Selection
		if(btnName == "MissionSelection") {
			// Entering mission selection is where an interstitial is shown, via the
			// InterstitialAdTest component on the Admob object. Start requested the ad through the
			// GoogleMobileAdsDemoScript component on that same object.
			gos_MissionSelection.SetActive(true);
			weaponCache.SetActive(false);

            //Admob Ads Open
            if (!IAPManager.Instance.IsRemoveAds)
            {
                GameObject.Find("Admob").GetComponent<InterstitialAdTest>().ShowInterstitial();
            }
        }

		//ModeSelection Back Button
		if(btnName == "ModeBack") {
			gos_Mode.SetActive(false);
            gos_Menu.gameObject.SetActive(true);
        }

		//Tournament Back Button
		if(btnName == "TournamentBack") {
            TournamentPanel.SetActive(false);
            gos_Menu.gameObject.SetActive(true);
        }
        if(btnName == "play") {
            TournamentLoading.SetActive(true);
        }

        // halmat and jacket each open one info panel. Because cross closes both, it works
        // whichever panel is open.
        if (btnName == "halmat")
        {
            halmatpanal.SetActive(true);
        }

        if (btnName == "jacket")
        {
            jacketpanal.SetActive(true);
        }

        if (btnName == "cross")
        {
            halmatpanal.SetActive(false);
            jacketpanal.SetActive(false);
        }

    }

    /// <summary>
    /// Called by a shop button with its slot index as text; int.Parse throws FormatException on a
    /// non-numeric string. The clicked button is read from the EventSystem first so
    /// FindButtonClickedName can disable it after a successful buy. Index 0, and any index above 6,
    /// runs no purchase steps.
    /// </summary>
    public void PurchaseWeapons(string btnWeaponIndex)
    {
        GameObject currentSelect = EventSystem.current.currentSelectedGameObject;
        WeaponIndex = int.Parse(btnWeaponIndex);
        Debug.Log("Weapon Index:" + WeaponIndex);

        switch (WeaponIndex)
        {   
            //Our Main Weapon that user by default have
            case 0:
                // Weapon 0 is owned from the start, so clicking it neither charges nor shows the
                // popup.
                break;

            // Cases 1 to 6 run the same steps with only the index differing. An owned item does
            // nothing; otherwise the balance is checked. Example: with TotalCoins 800 and
            // WeaponPrice[1] 500, 300 is left, isWeapon1Purchased and Gun are both set to 1, and
            // the label reads Purchased. With TotalCoins 400, only the Sorry popup appears and
            // nothing is saved.
            case 1:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        // The balance is re-read and written back in one statement. This deduction
                        // and the flag set below must both happen, or the coins would be spent
                        // while the next Start still showed a price.
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        // The popup is shown by giving the object named shopWatchVideo a nonzero
                        // scale. shopWatchClose hides it by scaling back to zero.
                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        // Gun is overwritten with the index of the latest weapon bought, so buying
                        // weapon 3 after weapon 1 leaves Gun at 3.
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        WeaponText[WeaponIndex].text = "Purchased";
                        // Disables the clicked button for the rest of this scene. After a reload
                        // the button is clickable again, but the flag check above turns a repeat
                        // click into a no-op.
                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        // A failed buy changes no saved value, only the two popup texts.
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
            case 2:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
            case 3:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }

                break;
            case 4:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";

                       FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }

                break;
            case 5:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;

            case 6:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isWeapon" + WeaponIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (WeaponPrice[WeaponIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (WeaponPrice[WeaponIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("Gun", WeaponIndex);
                        PlayerPrefs.SetInt("isWeapon" + WeaponIndex + "Purchased", 1);
                        WeaponText[WeaponIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Same flow as PurchaseWeapons for gun slots 0 to 6, keyed by isGun&lt;i&gt;Purchased and
    /// priced from GunPrice. Unlike weapons, no gun slot is free. Each purchase also stores an
    /// extra NewGun key instead of writing Gun.
    /// </summary>
    public void PurchaseGuns(string btnGunIndex)
    {
        GameObject currentSelect = EventSystem.current.currentSelectedGameObject;
        GunIndex = int.Parse(btnGunIndex);
        Debug.Log("Gun Index:" + GunIndex);
        switch (GunIndex)
        {
            //M1911 Weapon Index
            case 0:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    // Gun 0 is charged like every other gun, because only weapon 0 is pre-owned.
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        // Each gun case writes its own NewGun key with a fixed value, alongside
                        // the isGun flag that drives the labels.
                        PlayerPrefs.SetInt("NewGunM1911", 4);
                        GunText[GunIndex].text = "Purchased";
                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;

            case 1:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunSniper", 3);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
            case 2:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunMP5", 1);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
            case 3:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunshotGun", 2);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
            case 4:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunshotGun", 2);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";

                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;

            case 5:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunshotGun", 2);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";
                        // Stops the halmat button animation at once. Start repeats this on later
                        // loads by checking isGun5Purchased.
                        halmatbtn.GetComponent<Animator>().enabled = false;
                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;

            case 6:
                //If user not purchased then show its price logic means else part is run when user have satisfy condition
                if (PlayerPrefs.GetInt("isGun" + GunIndex + "Purchased") == 0)
                {
                    if (PlayerPrefs.GetInt("TotalCoins") >= (GunPrice[GunIndex]))
                    {
                        PlayerPrefs.SetInt("TotalCoins",
                            (PlayerPrefs.GetInt("TotalCoins") - (GunPrice[GunIndex])));

                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
                        PlayerPrefs.SetInt("NewGunshotGun", 2);
                        PlayerPrefs.SetInt("isGun" + GunIndex + "Purchased", 1);
                        GunText[GunIndex].text = "Purchased";
                        // Same as slot 5, for the jacket button and isGun6Purchased.
                        jacketbtn.GetComponent<Animator>().enabled = false;
                        FindButtonClickedName(currentSelect);
                    }
                    else
                    {
                        //Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
                    }
                }
                break;
           
        }
    }

    /// <summary>
    /// Hides the shared popup by scaling it to zero rather than deactivating it. The object stays
    /// active, so the purchase methods' GameObject.Find can still locate it by name.
    /// </summary>
    public void shopWatchClose()
    {

        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0f, 0f);
      
    }

    public void PurchaseHealths(string btnHealthIndex)
    {
        GameObject currentSelect = EventSystem.current.currentSelectedGameObject;
        HealthIndex = int.Parse(btnHealthIndex);
        Debug.Log("Health Index:" + HealthIndex);
    }

	/// <summary>
	/// Bot buttons both buy and select. An unowned bot is charged like the other items. An owned
	/// bot becomes the active one: its index is saved in GetBot and the highlights are refreshed.
	/// Slots 0 to 3 are handled; other indexes do nothing.
	/// </summary>
	public void PurchaseBots(string btnBotIndex)
	{
        GameObject currentSelect = EventSystem.current.currentSelectedGameObject;
        BotIndex = int.Parse(btnBotIndex);
		switch(BotIndex) 
		{
		    case 0:
			//If user not purchased then show its price logic means else part is run when user have satisfy condition
				if(PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 0)
				{
					if(PlayerPrefs.GetInt("TotalCoins") >= (BotPrice[BotIndex])) 
					{
						PlayerPrefs.SetInt("TotalCoins", 
							(PlayerPrefs.GetInt("TotalCoins") - (BotPrice[BotIndex])));

						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
						PlayerPrefs.SetInt("isBot" + BotIndex + "Purchased", 1);
						BotText[BotIndex].text = "Purchased";
                        FindButtonClickedName(currentSelect);


                    }
					else
					{
						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
					}
				}

                else if(PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 1)
                {
                    // Clicking an owned bot sets the text without rescaling the popup, then
                    // selects it. Example: owning bots 1 and 2 with GetBot at 1, clicking bot 2
                    // sets GetBot to 2 and moves the highlight from image 1 to image 2.
                    buyAlert.text = "Already Purchased.";
                    PlayerPrefs.SetInt("GetBot", BotIndex);
                    SelectedColorEnabled();
                    Debug.Log("BotIndex :"+BotIndex);
                }
			break;

			case 1:
			//If user not purchased then show its price logic means else part is run when user have satisfy condition
				if(PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 0)
				{
					if(PlayerPrefs.GetInt("TotalCoins") >= (BotPrice[BotIndex])) 
					{
						PlayerPrefs.SetInt("TotalCoins", 
							(PlayerPrefs.GetInt("TotalCoins") - (BotPrice[BotIndex])));

						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
						PlayerPrefs.SetInt("isBot" + BotIndex + "Purchased", 1);
						BotText[BotIndex].text = "Purchased";
					    FindButtonClickedName(currentSelect);
					    // Bots 1 to 3 become active as soon as they are bought. GetBot has to be
					    // saved before SelectedColorEnabled, which reads it.
					    PlayerPrefs.SetInt("GetBot", BotIndex);
                        SelectedColorEnabled();
                    }
					else
					{
						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
					}
				}

                else if (PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 1)
                {
                    buyAlert.text = "Already Purchased.";
                    PlayerPrefs.SetInt("GetBot", BotIndex);
                    SelectedColorEnabled();
                    Debug.Log("BotIndex :" + BotIndex);
                }

			break;

			case 2:
			//If user not purchased then show its price logic means else part is run when user have satisfy condition
				if(PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 0)
				{
					if(PlayerPrefs.GetInt("TotalCoins") >= (BotPrice[BotIndex])) 
					{
						PlayerPrefs.SetInt("TotalCoins", 
							(PlayerPrefs.GetInt("TotalCoins") - (BotPrice[BotIndex])));

						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
						PlayerPrefs.SetInt("isBot" + BotIndex + "Purchased", 1);
						BotText[BotIndex].text = "Purchased";
					    FindButtonClickedName(currentSelect);
					    PlayerPrefs.SetInt("GetBot", BotIndex);
                        SelectedColorEnabled();
                    }
					else
					{
						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
					}
				}

                else if (PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 1)
                {
                    buyAlert.text = "Already Purchased.";
                    PlayerPrefs.SetInt("GetBot", BotIndex);
                    SelectedColorEnabled();
                    Debug.Log("BotIndex :" + BotIndex);
                }

            break;

			case 3:
			//If user not purchased then show its price logic means else part is run when user have satisfy condition
				if(PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 0)
				{
					if(PlayerPrefs.GetInt("TotalCoins") >= (BotPrice[BotIndex])) 
					{
						PlayerPrefs.SetInt("TotalCoins", 
							(PlayerPrefs.GetInt("TotalCoins") - (BotPrice[BotIndex])));

						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);

                        sorryCongo.text = "Congratulations!";
                        buyAlert.text = "Item perchased.";
						PlayerPrefs.SetInt("isBot" + BotIndex + "Purchased", 1);
						BotText[BotIndex].text = "Purchased";
					    FindButtonClickedName(currentSelect);
					    PlayerPrefs.SetInt("GetBot", BotIndex);
                        SelectedColorEnabled();
                    }
					else
					{
						//Enabled The Alert Msg
                        GameObject.Find("shopWatchVideo").transform.localScale = new Vector2(0.7470846f, 0.7288626f);
                        sorryCongo.text = "Sorry!";
                        buyAlert.text = "You've insufficient cash.";
					}
				}

                else if (PlayerPrefs.GetInt("isBot" + BotIndex + "Purchased") == 1)
                {
                    buyAlert.text = "Already Purchased.";
                    PlayerPrefs.SetInt("GetBot", BotIndex);
                    SelectedColorEnabled();
                    Debug.Log("BotIndex :" + BotIndex);
                }

            break;
		}
	}

	void HideAlert()
	{
		//Set the Text onj to empty
		buyAlert.text = string.Empty;
	}

    /// <summary>
    /// Disables the Button component on the clicked object, looked up again by its name, so a
    /// bought item cannot be clicked again this session. Names containing "Bot" stay enabled,
    /// because an owned bot button must remain clickable to reselect it in PurchaseBots. When go is
    /// null, which happens when nothing is selected in the EventSystem, the method only logs.
    /// </summary>
    void FindButtonClickedName(GameObject go)
    {
        if (go != null && !go.name.Contains("Bot"))
        {
            Debug.Log("Clicked on : "+ go.name);
            GameObject.Find(go.name).GetComponent<Button>().enabled = false;
        }
        else
            Debug.Log("currentSelectedGameObject is null");
    }

    void SelectedColorEnabled()
    {
       // Turns on the Image of the one highlight at the index saved in GetBot and turns the rest
       // off. Example with four bots and GetBot 2: images 0, 1 and 3 go off and image 2 goes on. A
       // GetBot outside 0 to BotPrice.Length - 1 leaves them all off.
       for (int i = 0; i < BotPrice.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("GetBot"))
            {
                gos_bot_Selected[i].GetComponent<Image>().enabled = true;
            }
            else
                gos_bot_Selected[i].GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Hides both mode popups together, so one close button serves whichever is showing.
    /// </summary>
    public void ClosePopUp()
    {
        gos_TeamUpPopUp.SetActive(false);
        gos_SurvivalPopUp.SetActive(false);
    }
}
