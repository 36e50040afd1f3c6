using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts billing when the menu starts, with every product of the store, and joins its answers to the game: a
/// completed or restored purchase goes to InAppManager.finished, a failed purchase or restore to the error dialog.
/// </summary>
public class UnibillController : MonoBehaviour {

	static string[][] products = {
		new string[] { InAppManager.IAP_ALL_PRODUCTS, InAppManager.IAP_PREMIUM_SUBSCRIBE, InAppManager.IAP_FULL_GAS,
			InAppManager.IAP_PACK_SMALL, InAppManager.IAP_PACK_MILITARY, InAppManager.IAP_PACK_COMMERCIAL,
			InAppManager.IAP_PACK_EUROPE, InAppManager.IAP_PACK_AMERICA },
		InAppManager.rcSmall, InAppManager.rcMilitary, InAppManager.rcCommercial,
		InAppManager.europeCities, InAppManager.northAmericaCities
	};

	void Start () {
		List<string> ids = new List<string>();
		foreach (string[] group in products) {
			foreach (string id in group) {
				ids.Add(InAppManager.GetProductBundleId(id));
			}
		}
		Unibiller.onPurchaseComplete = OnPurchased;
		Unibiller.onPurchaseFailed = OnFailed;
		Unibiller.onTransactionsRestored = OnRestored;
		Unibiller.Initialise(ids);
	}

	static void OnPurchased (PurchasableItem item, string receipt) {
		InAppManager.finished(item.Id, receipt);
	}

	static void OnFailed (PurchasableItem item) {
		FindObjectOfType<MenuController>().ShowErrorMessage("Purchase failed");
	}

	static void OnRestored (bool success) {
		if (!success) {
			FindObjectOfType<MenuController>().ShowErrorMessage("Restore failed");
		}
	}
}
