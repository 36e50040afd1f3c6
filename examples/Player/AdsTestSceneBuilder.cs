using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// Scene "MediationTest": TGMediationTest with a checkmark per ad kind (lit while that ad is ready), the banner panel
	/// and a button per ad kind, beside a TGMediation object that sets the ads up.
	/// </summary>
	public static class AdsTestSceneBuilder
	{
		public static void Register()
		{
			Engine.RegisterScene("MediationTest", () => {
				new GameObject("TGMediation").AddComponent<TGMediation>();
				TGMediationTest test = new GameObject("TGMediationTest").AddComponent<TGMediationTest>();
				test.bannerCheckmark = Checkmark(test, "Banner");
				test.interstitialCheckmark = Checkmark(test, "Interstitial");
				test.videoCheckmark = Checkmark(test, "Video");
				test.rewardedCheckmark = Checkmark(test, "Rewarded");
				test.bannerPanel = SceneParts.Child(test.gameObject, "BannerPanel").AddComponent<RectTransform>();
			});
		}

		static GameObject Checkmark(TGMediationTest test, string ad)
		{
			GameObject button = SceneParts.Child(test.gameObject, "BtnShow" + ad);
			button.AddComponent<Image>();
			button.AddComponent<Button>().onClick.AddCall(test, "Show" + ad);
			GameObject check = SceneParts.Child(button, ad + "Checkmark");
			check.AddComponent<Text>().text = ad + " ready";
			check.SetActive(false);
			return check;
		}
	}
}
