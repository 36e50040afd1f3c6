/*
 * Tracks in-app product ownership in PlayerPrefs, one int per product (1 means owned), keyed by
 * the platform bundle ID plus a dot and the product name. Awake publishes the single instance,
 * keeps it across scene loads and subscribes to rewarded-ad completion so a reward adds fuel.
 * Purchases start through Unibiller. finished is the handler that turns a completed bundle ID into
 * owned flags, fuel or ad changes; it expands packs into their members and refreshes the menu,
 * offers and fuel button.
 */
using UnityEngine;
using System.Linq;
using System;

public class InAppManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. OwnProducts, SetAllProductAsOwned and finished read it, so Awake must run
	/// before they are called.
	/// </summary>
	public static InAppManager instance;
	
	public static String GAS_INITIALIZED = "GAS_INITIALIZED";
	public static String IAP_ALL_PRODUCTS = "packall";
	public static String IAP_PREMIUM_SUBSCRIBE = "premiumsubscribe";
	public static String IAP_FULL_GAS = "fullgas";
	public static String IAP_PACK_SMALL = "packsmall";
	public static String IAP_PACK_MILITARY = "packmilitary";
	public static String IAP_PACK_COMMERCIAL = "packcommercial";
	public static String IAP_PACK_EUROPE = "europepack";
	public static String IAP_PACK_AMERICA = "northamericapack";

	/// <summary>
	/// Member product names for each pack. finished marks every entry owned when the matching pack
	/// completes.
	/// </summary>
	public static string[] europeCities = new string[]{"bargteheide","foggyfield","gaushornermoor","heringsdorfairport","luebeckairport","stpeter","wiesbeischiphorst","winterpark"};

	public static string[] northAmericaCities = new string[]{"elfarobeach","golfcourse","schollhall","sportplaza","summerpark","tellingstedt"};

	public static string[] rcCommercial = new string[]{"arbus_380_neo_emarites","boing_747_8i_lifthanza","cezna_182"};
	public static string[] rcSmall = new string[]{"cezna_172","foker_dreidcke_1","mc_300_bloodhorse","ailerontrainner"};
	public static string[] rcMilitary = new string[]{"spitfire_super_world_war_2","zero_a6_mitshu","richtofe_red_baron_war_1","fighter_14","fighter_15","fighter_22","corair_fu41_after_world_war","corair_fu41_world_war_2"};
	/// <summary>
	/// Products granted per platform type. OwnProducts passes each one through finished as if
	/// bought, with an empty receipt.
	/// </summary>
	public string[] includedOnFree;
	public string[] includedOnPaid;
	public string[] includedOnPremium;

	public TextAsset[] includedAssets;

	private MenuController menuController;

	public void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);

		TGMediation.onRewardedFinish+= onRewardedFinish;
	}

	void Start () {
		DontDestroyOnLoad(gameObject);
	}

	public void onRewardedFinish(){
		Debug.Log("InAppManager REWARDED --> UPDATE MODE");
		UpdateGas(1);
	}

	/// <summary>
	/// Adds to the reward count through TGMediation, then refreshes the fuel button found in the
	/// scene. Rewarded ads call this with 1.
	/// </summary>
	public static void UpdateGas(int gasAmount){
		TGMediation.AddRewardCount(gasAmount);
		ButtonFuel buttonGas = FindObjectOfType<ButtonFuel>();
		buttonGas.UpdateFuel();
	}

	/// <summary>
	/// For a platform bundleID of A and productId packsmall, the result is A.packsmall.
	/// </summary>
	public static String GetProductBundleId(String productId) {
		return PublishSettingsController.publishingPlatform.bundleID + "." + productId;
	}
	
	// Method to get the price of our item so we can display it for the user
	public string GetItemPrice(string itemName)
	{
		// The name is lower-cased and trimmed to match the lower-case product names. When
		// Unibiller has no item for the ID, the text "loading..." is shown instead of a price.
		itemName = itemName.ToLower ().Trim ();
		Debug.Log ("[INAPPMANAGER] ProductBundleID: " + GetProductBundleId (itemName));
		PurchasableItem itemData = Unibiller.GetPurchasableItemById(GetProductBundleId (itemName));
		if (itemData != null) {
			return itemData.localizedPriceString;
		} else {
			return "loading...";
		}
	}
	
	// Method to check the owning status of an item the user has purchased
	// this would be a good method to use so you can set whether a user should have access
	// to a certain item that they have purchased or not (for example a special weapon, health pack)
	public bool CheckOwnsItem(string itemName)
	{
		// Any stored value other than 0 counts as owned, and a missing key reads as 0. Unlike the
		// other calls, itemName is not lower-cased here, so it must already be in the stored case.
		if (PlayerPrefs.GetInt(GetProductBundleId(itemName)) == 0) {
			return false;
		}
		return true;
	}
	
	// Method to process a purchase request from a user
	public void StartPurchase(string productId)
	{
		productId = productId.ToLower ();
		// Products already flagged as owned start no purchase.
		if (PlayerPrefs.GetInt(GetProductBundleId (productId)) == 0) {
			Unibiller.initiatePurchase(GetProductBundleId (productId),string.Empty);
		}
	}
	
	// Method to process a restore Purchase
	public void RestoreAllPurchases()
	{
		Unibiller.restoreTransactions ();
	}
	
	public static void SetProductAsOwned(String bundleId) {
		Debug.Log ("bundleId owned: " + bundleId);
		PlayerPrefs.SetInt(bundleId, 1);
		PlayerPrefs.Save ();
	}

	public static void CheckPremium(){
		// Reads the flag under the ID Unibiller holds for the premium item. When it is 1, this
		// removes ads, hides the banner and writes infinite_fuel as 1.
		if (PlayerPrefs.GetInt(Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PREMIUM_SUBSCRIBE)).Id) == 1) {
			Debug.Log("UNIBILL YOU'RE PREMIUM!");
			TGMediation.PurchaseRemoveAds();
			Debug.Log("InAppManager CheckPremium() HideBanner");
			TGMediation.HideBanner();
			PlayerPrefs.SetInt("infinite_fuel", 1);
			PlayerPrefs.Save();
		}
	}

	public static void UpdateOffers(){
		ButtonOffers buttonOffer = FindObjectOfType<ButtonOffers>();
	
		if(buttonOffer != null) buttonOffer.UpdateOfferChecks();

	}

	public static void OwnProducts(){
		String[] productsToSet = null;

		// Premium and Underground share one list. Any other platform type leaves productsToSet
		// null, so nothing is granted.
		switch (PublishSettingsController.publishingPlatform.platformType) {
		case PublishingPlatform.PlatformType.Free:
			productsToSet = instance.includedOnFree;
			break;
			
		case PublishingPlatform.PlatformType.Paid:
			productsToSet = instance.includedOnPaid;
			break;
			
		case PublishingPlatform.PlatformType.Premium:
		case PublishingPlatform.PlatformType.Underground:
			productsToSet = instance.includedOnPremium;
			break;
		}
		
		if (productsToSet != null) {
			foreach (string productId in productsToSet) {
				String bundleId = GetProductBundleId(productId);

				// Reuses the purchase handler, so granted products go through the same pack
				// expansion and menu updates.
				finished(bundleId,string.Empty);
			}
		}
	}

	public static void SetAllProductAsOwned(String receipt) {
		// Marks every item Unibiller lists as owned and reports each one to the menu. finished
		// sets instance.menuController before it reaches this.
		foreach (PurchasableItem i in Unibiller.AllPurchasableItems) {
			SetProductAsOwned(i.Id);
			instance.menuController.UpdatePurchaseInfo(i.Id,receipt);
		}
	}

	public static void finished(String bundleId,String receipt){
		// Caches the menu controller for the UpdatePurchaseInfo calls below. It stays null if the
		// scene has no MenuController.
		if (instance.menuController == null) {
			instance.menuController = FindObjectOfType<MenuController> ();
		}

		// Each branch compares against the ID Unibiller holds for a known product, and the first
		// match wins. An ID that matches none falls to the last branch and is marked owned on its
		// own.
		if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PREMIUM_SUBSCRIBE)).Id) {
			MenuController menuController = FindObjectOfType<MenuController>();
			menuController.buttonFuelImg.SetActive(false);
			TGMediation.SetRewardToMax();
			TGMediation.PurchaseRemoveAds();
			SetProductAsOwned(bundleId);
			UpdateOffers();
			CheckPremium();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_ALL_PRODUCTS)).Id) {
			// The all-products pack also writes the premium and pack flags and infinite_fuel
			// before the premium check runs.
			SetAllProductAsOwned(receipt);
			SetProductAsOwned(GetProductBundleId (IAP_PREMIUM_SUBSCRIBE));
			SetProductAsOwned(GetProductBundleId (IAP_ALL_PRODUCTS));
			
			PlayerPrefs.SetInt("infinite_fuel", 1);
			UpdateOffers();
			PlayerPrefs.Save();
			CheckPremium();
			MenuController menuController = FindObjectOfType<MenuController>();
			menuController.buttonFuelImg.SetActive(false);
			menuController.offerButton.SetActive(false);
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_FULL_GAS)).Id) {
			// Full fuel only raises the reward count to its maximum. No ownership flag is written,
			// so StartPurchase still allows buying it again.
			TGMediation.SetRewardToMax();
			ButtonFuel buttonGas = FindObjectOfType<ButtonFuel>();
			buttonGas.UpdateFuel();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PACK_SMALL)).Id) {
			// Each pack marks its members and then itself as owned: packsmall writes four member
			// flags plus its own.
			for (int i = 0; i < rcSmall.Length; i++) {
				SetProductAsOwned(Unibiller.GetPurchasableItemById(GetProductBundleId (rcSmall[i])).Id);
				instance.menuController.UpdatePurchaseInfo(Unibiller.GetPurchasableItemById(GetProductBundleId (rcSmall[i])).Id,receipt);
			}
			SetProductAsOwned(bundleId);
			UpdateOffers();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PACK_COMMERCIAL)).Id) {
			for (int i = 0; i < rcCommercial.Length; i++) {
				SetProductAsOwned(Unibiller.GetPurchasableItemById(GetProductBundleId (rcCommercial[i])).Id);
				instance.menuController.UpdatePurchaseInfo(Unibiller.GetPurchasableItemById(GetProductBundleId (rcCommercial[i])).Id,receipt);
			}
			SetProductAsOwned(bundleId);
			UpdateOffers();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PACK_MILITARY)).Id) {
			for (int i = 0; i < rcMilitary.Length; i++) {
				SetProductAsOwned(Unibiller.GetPurchasableItemById(GetProductBundleId (rcMilitary[i])).Id);
				instance.menuController.UpdatePurchaseInfo(Unibiller.GetPurchasableItemById(GetProductBundleId (rcMilitary[i])).Id,receipt);
			}
			SetProductAsOwned(bundleId);
			UpdateOffers();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PACK_EUROPE)).Id) {
			for (int i = 0; i < europeCities.Length; i++) {
				SetProductAsOwned(Unibiller.GetPurchasableItemById(GetProductBundleId (europeCities[i])).Id);
				instance.menuController.UpdatePurchaseInfo(Unibiller.GetPurchasableItemById(GetProductBundleId (europeCities[i])).Id,receipt);
			}
			SetProductAsOwned(bundleId);
			UpdateOffers();
		} else if (bundleId == Unibiller.GetPurchasableItemById(GetProductBundleId (IAP_PACK_AMERICA)).Id) {
			for (int i = 0; i < northAmericaCities.Length; i++) {
				SetProductAsOwned(Unibiller.GetPurchasableItemById(GetProductBundleId (northAmericaCities[i])).Id);
				instance.menuController.UpdatePurchaseInfo(Unibiller.GetPurchasableItemById(GetProductBundleId (northAmericaCities[i])).Id,receipt);
			}
			SetProductAsOwned(bundleId);
			UpdateOffers();
		} else {
			SetProductAsOwned(bundleId);
			instance.menuController.UpdatePurchaseInfo(bundleId,receipt);
		}
	}
}
