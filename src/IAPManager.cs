/*
 * Keeps one persistent store object that sets up Unity IAP with a consumable coin pack and a
 * non-consumable remove-ads item, and applies purchases to PlayerPrefs. Awake loads the remove-ads
 * flag and keeps the first instance across scenes, Start begins store initialization, and
 * OnInitialized stores the controller that BuyProductID needs. Until that callback arrives, buy
 * calls only log. ProcessPurchase credits 1000 coins or sets the remove-ads flag, and returns
 * Complete for every purchase.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener {
	/// <summary>
	/// Static so the store connection is shared across instances; set only in OnInitialized.
	/// </summary>
	private static IStoreController m_StoreController;       
	private static IExtensionProvider m_StoreExtensionProvider; 
	public static string PRODUCT_1000_COINS = "sku_1000_coins";
	public static string PRODUCT_REMOVE_ADS = "sku_remove_ads";
	public bool IsRemoveAds = false;

	public static IAPManager Instance{
		get;
		set;
	}

	/// <summary>
	/// The flag is read before the duplicate check. A second copy, such as one created when its
	/// scene loads again, is destroyed immediately, so Instance keeps pointing at the first object.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.GetInt ("IsRemoveAds") == 1) {
			IsRemoveAds = true;
		} else {
			IsRemoveAds = false;
		}


		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			DestroyImmediate (gameObject);
		}
	}

	void Start(){
		// Skips initialization when the static controller is already set.
		if (m_StoreController == null) {
			InitializePurchasing ();
		}
	}

	public void InitializePurchasing() 
	{
		if (IsInitialized ()) {
			return;


		}

			var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
			builder.AddProduct (PRODUCT_1000_COINS, ProductType.Consumable);
			builder.AddProduct (PRODUCT_REMOVE_ADS, ProductType.NonConsumable);
			// Initialization is asynchronous; the result arrives in OnInitialized or
			// OnInitializeFailed.
			UnityPurchasing.Initialize (this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void Buy1000Coins()
	{
		BuyProductID(PRODUCT_1000_COINS);
	}

	public void BuyRemoveAds()
	{
		BuyProductID(PRODUCT_REMOVE_ADS);
	}

	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			// A product id missing from the catalog, or one not currently purchasable, is only
			// logged.
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");}
		}
		else
		{Debug.Log("BuyProductID FAIL. Not initialized.");}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	
	public void OnInitializeFailed(InitializationFailureReason error)
	{Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {


		if (String.Equals (args.purchasedProduct.definition.id, PRODUCT_1000_COINS, StringComparison.Ordinal)) {


			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// Adds 1000 to the stored coin total; for example, 250 becomes 1250.
			PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 1000);

		}else if (String.Equals (args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, StringComparison.Ordinal)) {
			Debug.Log (string.Format ("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			PlayerPrefs.SetInt ("IsRemoveAds", 1);
			IsRemoveAds = true;

		} else {


			Debug.Log (string.Format ("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));

		}

		// Complete is returned even for unrecognized ids, so the store treats every purchase as
		// handled.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
		Debug.Log (string.Format ("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
