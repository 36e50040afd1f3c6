// Stand-in for the Unibill billing SDK (Unibiller): no store is reachable, so it answers unpaid. A purchase always
// fails, a restore restores nothing. Only a test's own CompletePurchase completes one.
using System;
using System.Collections.Generic;

public static class Unibiller
{
	public static Action<PurchasableItem, string> onPurchaseComplete;
	public static Action<PurchasableItem> onPurchaseFailed;
	public static Action<bool> onTransactionsRestored;

	static List<PurchasableItem> inventory = new List<PurchasableItem>();

	public static IEnumerable<PurchasableItem> AllPurchasableItems
	{
		get { return inventory; }
	}

	public static void Initialise(IEnumerable<string> productIds)
	{
		inventory = new List<PurchasableItem>();
		foreach (string id in productIds)
		{
			inventory.Add(new PurchasableItem(id));
		}
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		foreach (PurchasableItem item in inventory)
		{
			if (item.Id == id)
			{
				return item;
			}
		}
		return new PurchasableItem(id);
	}

	public static void initiatePurchase(string id, string payload)
	{
		if (onPurchaseFailed != null)
		{
			onPurchaseFailed(GetPurchasableItemById(id));
		}
	}

	public static void restoreTransactions()
	{
		if (onTransactionsRestored != null)
		{
			onTransactionsRestored(false);
		}
	}

	/// <summary>
	/// For tests only: the store's answer to a paid purchase, told to the listener as a completed purchase.
	/// </summary>
	public static void CompletePurchase(string id, string receipt)
	{
		if (onPurchaseComplete != null)
		{
			onPurchaseComplete(GetPurchasableItemById(id), receipt);
		}
	}
}
