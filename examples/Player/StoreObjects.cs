using UnityEngine;

namespace Player
{
	/// <summary>
	/// The store objects of scene "MenuScene": UnibillController, and ButtonOffers on the offers button with a check
	/// on each pack's button in the offers panel (lit once the pack is owned).
	/// </summary>
	public static class StoreObjects
	{
		public static void Build()
		{
			new GameObject("UnibillController").AddComponent<UnibillController>();
			Transform canvas = GameObject.Find("Canvas").transform;
			ButtonOffers offers = canvas.FindChild("BtnOffers").gameObject.AddComponent<ButtonOffers>();
			string[] packs = MenuSceneBuilder.Offers;
			offers.packIds = packs;
			offers.checks = new GameObject[packs.Length];
			for (int i = 0; i < packs.Length; i++)
			{
				Transform button = canvas.FindChild("OffersPanel/BtnOffer_" + packs[i]);
				offers.checks[i] = MenuSceneBuilder.NewText("CheckOwned_" + packs[i], button, packs[i] + " owned").gameObject;
			}
		}
	}
}
