// What the Menu scene does: main menu, arena selection, purchase popup, slider controller, shop and
// modes, loading.
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuStartsAndRewardsVideos()
	{
		// With an empty prefs file the menu shows a health count of "0" and stores Match as 1.
		Assert.Equal("0", TextOf("healthtext"));
		Assert.Equal(1, Pref("Match"));
		// WatchVideo 100 credits 100 coins and shows the congratulations popup.
		// WatchVideoForHealth 1 raises the health label to "1", and Rate is only logged.
		Run("call MainMenu_Script WatchVideo 100", "call MainMenu_Script WatchVideoForHealth 1", "call MainMenu_Script BtnController Rate");
		Assert.Equal(100, Pref("TotalCoins"));
		Assert.True(Active("gos_Cong"));
		Assert.Equal("1", TextOf("healthtext"));
		Assert.Contains("RateUs: show window", Log);
		// Pressing D leaves the coins at 100, and the freehealth key now exists.
		Run("key D");
		Assert.Equal(100, Pref("TotalCoins"));
		Assert.True(PlayerPrefs.HasKey("freehealth"));
		// Play shows the loading panel while the Menu panel stays active.
		Run("call MainMenu_Script BtnController Play");
		Assert.True(Active("loading"));
		Assert.True(Active("Menu"));
	}

	[Fact]
	public void ChartboostShowsOnEvenMenuCountsOnly()
	{
		// With counter reset to 0 by GameTest, the first menu display shows an interstitial after
		// about a second.
		Run("wait 1.1");
		Assert.Contains("Chartboost: show interstitial", Log);
		Run("call MainMenu_Script BtnController More", "call Menu SetActive false", "call Menu SetActive true", "wait 1.1");
		// Split returns one more piece than there are matches, so a length of 2 means exactly one
		// interstitial. The menu's second display showed none.
		Assert.Equal(2, Log.Split("Chartboost: show interstitial").Length);
		// More opens the store page through OpenURL.
		Assert.Contains("OpenURL https://play.google.com", Log);
	}

	[Fact]
	public void VideoWithoutAdReadyShowsNoticeForTwoSeconds()
	{
		// Without an initialised ad, the notice disappears after two seconds and no coins are
		// credited.
		Advertisement.initialized = false;
		Run("call MainMenu_Script WatchVideo 100");
		Assert.True(Active("gos_VideoNotAvaiable"));
		Run("wait 2.1");
		Assert.False(Active("gos_VideoNotAvaiable"));
		Assert.Equal(0, Pref("TotalCoins"));
	}

	[Fact]
	public void ArenaSelectionShowsLocksAndBuys()
	{
		// Next moves from arena 0 to De_Dust, which is locked, so only the buy button shows.
		Run("call BIKESelection SetActive true", "call PlayerSelection_Script BtnController Next");
		Assert.Equal("De_Dust", TextOf("headingText"));
		Assert.True(Active("buyButton"));
		Assert.False(Active("playButton"));
		// Buying with no coins opens the failure popup. Once 3000 coins are set, the success popup
		// opens with BIKECost 3000.
		Run("call PlayerSelection_Script BtnController Buy");
		Assert.True(Active("buyPopUpFailed"));
		Run("call PlayerSelection_Script BtnController buyBack");
		PlayerPrefs.SetInt("TotalCoins", 3000);
		Run("call PlayerSelection_Script BtnController Buy");
		Assert.True(Active("buyPopUpSuccess"));
		Assert.Equal(3000, buyPopUP.BIKECost);
		// Two Previous presses after one Next are a net step back from index 0, and they land on
		// index 4, "snow". The index wraps around rather than going negative.
		Run("call PlayerSelection_Script BtnController Previous", "call PlayerSelection_Script BtnController Previous");
		Assert.Equal(4, PlayerSelection_Script.BIKEIndex);
		Assert.Equal("snow", TextOf("headingText"));
		Run("call PlayerSelection_Script BtnController PlayLevel");
		Assert.True(Active("levelSelection"));
		// Escape on the arena selection closes it and returns to the Menu panel.
		Run("call BIKESelection SetActive true", "key Escape");
		Assert.True(Active("Menu"));
		Assert.False(Active("BIKESelection"));
	}

	[Fact]
	public void BuyPopUpChargesByArenaAndUnlocks()
	{
		PlayerPrefs.SetInt("TotalCoins", 6000);
		PlayerSelection_Script.BIKEIndex = 2;
		// For arena 2, Yes charges 5000 of the 6000 coins, leaving 1000. It records the purchase
		// and returns to arena selection.
		Run("call buyPopUpSuccess SetActive true", "call buyPopUP BtnController Yes");
		Assert.Equal(1000, Pref("TotalCoins"));
		Assert.Equal(1, Pref("isBIKE2Purchased"));
		Assert.True(Active("BIKESelection"));
		Assert.False(Active("buyPopUpSuccess"));
		PlayerSelection_Script.BIKEIndex = 1;
		// No on arena 1 changes neither the coins nor the purchase flag.
		Run("call buyPopUpSuccess SetActive true", "call buyPopUP BtnController No");
		Assert.Equal(1000, Pref("TotalCoins"));
		Assert.Equal(0, Pref("isBIKE1Purchased"));
	}

	[Fact]
	public void SliderControllerOpensSelectionAndUnlocksByVideo()
	{
		// GameTest cleared dogSelection. Setting it and rebooting on the same prefs file starts
		// the menu on arena selection instead of the main menu.
		SliderController.dogSelection = true;
		Host.Boot(PlayerPrefs.path);
		Assert.False(Active("Menu"));
		Assert.True(Active("BIKESelection"));
		PlayerPrefs.SetInt("TotalCoins", 70);
		Run("wait 0.05", "call SliderController VideoDialogue");
		// The score label carries a trailing space after the coin total.
		Assert.Equal("70 ", TextOf("totalScore"));
		Assert.True(Active("gos_watchVideo"));
		PlayerSelection_Script.BIKEIndex = 3;
		// A video that fails to play unlocks nothing and shows no popup. After a successful
		// replay, arena 3 is unlocked and the dialogue closes.
		Advertisement.failsToPlay = true;
		Run("call SliderController WatchVideo 0");
		Assert.Equal(0, Pref("isBIKE3Purchased"));
		Assert.False(Active("gos_Cong"));
		Advertisement.failsToPlay = false;
		Run("call SliderController VideoDialogue", "call SliderController WatchVideo 0");
		Assert.Equal(1, Pref("isBIKE3Purchased"));
		Assert.False(Active("gos_watchVideo"));
		Assert.True(Active("gos_Cong"));
	}

	[Fact]
	public void ShopLabelsAndBuysAGun()
	{
		PlayerPrefs.SetInt("isGun1Purchased", 1);
		PlayerPrefs.SetInt("TotalCoins", 5000);
		Run("call WeaponCaches Btn_Controller ArcadeMode");
		// Weapon 0 is labelled Free and weapon 1 shows its price of 500. A gun already owned reads
		// "Purchased".
		Assert.Equal("Free", TextOf("WeaponText0"));
		Assert.Equal("500", TextOf("WeaponText1"));
		Assert.Equal("Purchased", TextOf("GunText1"));
		// Gun 2 costs 1200: 5000 minus 1200 leaves 3800, and its label and the alert heading
		// change at once.
		Run("call WeaponCaches PurchaseGuns 2");
		Assert.Equal(3800, Pref("TotalCoins"));
		Assert.Equal(1, Pref("isGun2Purchased"));
		Assert.Equal("Purchased", TextOf("GunText2"));
		Assert.Equal("Congratulations!", TextOf("sorryCongo"));
		// PurchaseWeapons 3 leaves Gun stored as 3. PurchaseBots 2 stores GetBot 2 and moves the
		// selection highlight from bot 0 to bot 2.
		Run("call WeaponCaches PurchaseWeapons 3", "call WeaponCaches PurchaseBots 2");
		Assert.Equal(3, Pref("Gun"));
		Assert.Equal(2, Pref("GetBot"));
		Assert.True(Obj("gos_bot_Selected2").GetComponent<Image>().enabled);
		Assert.False(Obj("gos_bot_Selected0").GetComponent<Image>().enabled);
		Run("call WeaponCaches shopWatchClose");
		// shopWatchClose hides the video offer by scaling it to zero instead of deactivating it.
		Assert.True(Obj("shopWatchVideo").transform.localScale == new Vector2(0, 0));
	}

	[Fact]
	public void TooFewCoinsBuysNothing()
	{
		PlayerPrefs.SetInt("TotalCoins", 400);
		Run("call WeaponCaches Btn_Controller ArcadeMode");
		// Each attempt is made with 400 coins. shopWatchClose runs before every buy, and none of
		// the four charges anything or sets a purchase flag.
		foreach (var buy in new[] { "PurchaseWeapons 1", "PurchaseGuns 1", "PurchaseBots 0", "PurchaseHealths 0" })
		{
			Run("call WeaponCaches shopWatchClose", "call WeaponCaches " + buy);
			Assert.Equal(400, Pref("TotalCoins"));
		}
		Assert.Equal("Sorry!", TextOf("sorryCongo"));
		Assert.Equal("You've insufficient cash.", TextOf("buyAlert"));
		Assert.Equal(0, Pref("isWeapon1Purchased") + Pref("isGun1Purchased") + Pref("isBot0Purchased"));
		// Weapon 2 is priced at 1000.
		Assert.Equal("1000", TextOf("WeaponText2"));
	}

	[Fact]
	public void OwnedBotIsSelectedNotCharged()
	{
		PlayerPrefs.SetInt("isBot3Purchased", 1);
		PlayerPrefs.SetInt("TotalCoins", 100);
		// An owned bot is selected for free, and the alert says it is already purchased.
		Run("call WeaponCaches Btn_Controller TeamUpMode", "call WeaponCaches PurchaseBots 3");
		Assert.Equal(3, Pref("GetBot"));
		Assert.Equal(100, Pref("TotalCoins"));
		Assert.Equal("Already Purchased.", TextOf("buyAlert"));
	}

	[Fact]
	public void ModeButtonsSwitchPanels()
	{
		// TeamUpMode opens the bot panel. BotSelected then opens the guns while keeping the chosen
		// mode.
		Run("call WeaponCaches Btn_Controller TeamUpMode");
		Assert.Equal("TeamUpMode", WeaponCaches.game_ModeSelected);
		Assert.True(Active("gos_BotSystem"));
		Run("call WeaponCaches Btn_Controller BotSelected");
		Assert.True(Active("gos_GunSystem"));
		Assert.Equal("TeamUpMode", WeaponCaches.game_ModeSelected);
		Run("call WeaponCaches Btn_Controller Health");
		Assert.True(Active("gos_HealthSystem"));
		Assert.False(Active("gos_GunSystem"));
		Run("call WeaponCaches Btn_Controller MissionSelection");
		Assert.True(Active("gos_MissionSelection"));
		Assert.False(Active("WeaponCaches"));
		Run("call WeaponCaches Btn_Controller TrainMode");
		// Training mode fixes the arena index at 3.
		Assert.Equal(3, PlayerSelection_Script.BIKEIndex);
		// "cross" closes whichever outfit panel halmat or jacket opened.
		Run("call WeaponCaches Btn_Controller halmat", "call WeaponCaches Btn_Controller jacket", "call WeaponCaches Btn_Controller cross");
		Assert.False(Active("halmatpanal") || Active("jacketpanal"));
		Run("call WeaponCaches Btn_Controller ModeSelection", "call WeaponCaches Btn_Controller ModeBack");
		Assert.True(Active("Menu"));
		Assert.False(Active("ModeSelection"));
		// TournamentMode followed by play opens the tournament panel and starts the tournament
		// loading.
		Run("call WeaponCaches Btn_Controller TournamentMode", "call WeaponCaches Btn_Controller play");
		Assert.True(Active("TournamentPanel"));
		Assert.True(Active("TournamentLoading"));
		Run("call WeaponCaches Btn_Controller TournamentBack", "call gos_TeamUpPopUp SetActive true", "call WeaponCaches ClosePopUp");
		Assert.False(Active("TournamentPanel") || Active("gos_TeamUpPopUp"));
	}

	[Fact]
	public void LoadingOpensTutorialFirstThenChosenArena()
	{
		// Loading switches scenes between 2.9 and 3.0 seconds. An unwatched tutorial sends the
		// first play there.
		Run("call MainMenu_Script BtnController Play", "wait 2.9");
		Assert.Equal("Menu", Scene);
		Run("wait 0.1");
		Assert.Equal("tutorial", Scene);
		PlayerPrefs.SetString("tutorial", "watched");
		// From the tutorial, the settings and pause panels lead back to the menu. The tutorial is
		// now marked watched.
		Run("call GuiController BtnController SettingPanel", "call PausePanel SetActive true", "call GuiController BtnController Menu");
		PlayerSelection_Script.BIKEIndex = 2;
		// Arena index 2 loads PaintballArea03. Leaving the tutorial also logs the left banner
		// being destroyed.
		Run("call TournamentLoading SetActive true", "wait 3");
		Assert.Equal("PaintballArea03", Scene);
		Assert.Contains("AdMob: destroy banner left", Log);
	}

	[Fact]
	public void TutorialLoadingSendsUnwatchedPlayerToTutorial()
	{
		// The arena selection's Play button also sends an unwatched player to the tutorial, within
		// 0.05 seconds.
		Run("call BIKESelection SetActive true", "call PlayerSelection_Script BtnController Play", "wait 0.05");
		Assert.Equal("tutorial", Scene);
	}

	[Fact]
	public void PanelsFade()
	{
		Run("wait 1");
		// Compared to three decimals, the fade-out panel is clear after one second and the fade-in
		// panel is half opaque at 1.5 seconds.
		Assert.Equal(0, Obj("PanelFadeOut").GetComponent<Image>().alpha, 3);
		Run("wait 0.5");
		Assert.Equal(0.5, Obj("PanelFadeIn").GetComponent<Image>().alpha, 3);
	}
}
