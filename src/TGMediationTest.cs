/*
 * A test screen that mirrors ad readiness on four checkmark objects and sends button presses to
 * TGMediation.
 */
using UnityEngine;

public class TGMediationTest : MonoBehaviour{

    
    public GameObject bannerCheckmark;
    public GameObject interstitialCheckmark;
    public GameObject videoCheckmark;
    public GameObject rewardedCheckmark;
    
    public RectTransform bannerPanel;

    void Start()
    {
        // Refreshes the checkmarks immediately and then every second by polling the cached flags.
        InvokeRepeating("UpdateCheckmarks",0,1);
    }

    void UpdateCheckmarks()
    {
        bannerCheckmark.SetActive(TGMediation.isReadyBanner());
        interstitialCheckmark.SetActive(TGMediation.isReadyInterstitial());
        videoCheckmark.SetActive(TGMediation.isReadyVideo());
        rewardedCheckmark.SetActive(TGMediation.isReadyRewarded());

    }

    public void ShowBanner()
    { 
        Debug.Log("TGMediationTest ShowBanner() ShowBanner");
        TGMediation.ShowBanner();
        // Logs the height right after requesting the banner; it reads 0 if the SDK has no banner
        // dimensions yet.
        Debug.Log(TGMediation.GetBannerHeight());
        
    }

    public void ShowInterstitial()
    {
        TGMediation.ShowInterstitial();

     }

    public void ShowVideo()
    {
        TGMediation.ShowVideo();
    }
    public void ShowRewarded()
    {
        TGMediation.ShowRewarded();

    }
}
