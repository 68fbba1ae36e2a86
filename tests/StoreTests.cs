// In-app purchases: the store answers unpaid; a paid purchase is built here, in the tests only.
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Builds a purchase event holding only a product id, which is all ProcessPurchase reads in
	/// these tests.
	/// </summary>
	static PurchaseEventArgs Paid(string id) => new PurchaseEventArgs(new Product { definition = new ProductDefinition { id = id } });

	[Fact]
	public void PurchasesAnswerUnpaid()
	{
		Assert.Contains("OnInitialized: PASS", Log);
		// Both buy calls end in a logged failure naming their SKU. Nothing is credited and ads
		// stay on.
		Run("call IAPManager Buy1000Coins", "call IAPManager BuyRemoveAds");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'sku_1000_coins'", Log);
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'sku_remove_ads'", Log);
		Assert.Equal(0, Pref("TotalCoins"));
		Assert.False(IAPManager.Instance.IsRemoveAds);
	}

	[Fact]
	public void PaidPurchasesCreditCoinsAndRemoveAds()
	{
		// A paid coin pack completes and credits 1000. An unknown SKU changes nothing.
		Assert.Equal(PurchaseProcessingResult.Complete, IAPManager.Instance.ProcessPurchase(Paid("sku_1000_coins")));
		Assert.Equal(1000, Pref("TotalCoins"));
		IAPManager.Instance.ProcessPurchase(Paid("sku_unknown"));
		Assert.Equal(1000, Pref("TotalCoins"));
		IAPManager.Instance.ProcessPurchase(Paid("sku_remove_ads"));
		Assert.Equal(1, Pref("IsRemoveAds"));
		// Clearing the instance and rebooting on the same prefs shows the IsRemoveAds pref is read
		// back at start. Afterwards the reward video credits no coins.
		IAPManager.Instance = null;
		Host.Boot(PlayerPrefs.path);
		Assert.True(IAPManager.Instance.IsRemoveAds);
		Run("call MainMenu_Script WatchVideo 100");
		Assert.Equal(1000, Pref("TotalCoins"));
	}
}
