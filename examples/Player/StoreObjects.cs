using UnityEngine;
using UnityEngine.UI;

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
				GameObject check = new GameObject("CheckOwned_" + packs[i]);
				check.AddComponent<RectTransform>();
				check.transform.SetParent(canvas.FindChild("OffersPanel/BtnOffer_" + packs[i]));
				check.AddComponent<Text>().text = packs[i] + " owned";
				offers.checks[i] = check;
			}
		}
	}
}
