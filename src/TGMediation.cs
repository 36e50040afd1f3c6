/*
 * Gives the game one static front for ads, pausing and a stored reward counter, and passes every
 * ad call on to TGHeyZap. Awake sets up the Heyzap wrapper, hides its banner and keeps this object
 * across scenes; Start seeds the reward count once. The wrapper's listeners call PauseGame when an
 * ad shows and ResumeGame, through InterstitialFinished or RewardedFinished, when it ends; a
 * completed rewarded ad raises onRewardedFinish. The remove-ads purchase and the reward count are
 * stored in PlayerPrefs.
 */
using UnityEngine;
public class TGMediation : MonoBehaviour {

    /// <summary>
    /// Time scale saved by PauseGame and restored by ResumeGame. It starts at 1, so a resume with
    /// no earlier pause sets normal speed.
    /// </summary>
    static float savedTime = 1f;

    public enum AdType {
        EMPTY_ADTYPE,
        GROUP_BANNER,
        GROUP_INTERSTITIAL,
        GROUP_REWARDED
    }

    public enum NetworkType {
        EMPTY_NETWORK,
        ADCOLONY_INTERSTITIAL,
        ADCOLONY_REWARDED,
        ADMOB_BANNER,
        ADMOB_INTERSTITIAL,
        ADMOB_SMART,
        APPLOVIN_BANNER,
        APPLOVIN_INTERSTITIAL,
        APPLOVIN_REWARDED,
        CHARTBOOST_INTERSTITIAL,
        CHARTBOOST_REWARDED,
        HEYZAP_INTERSTITIAL,
        HEYZAP_REWARDED,
        HEYZAP_VIDEO,
        MOPUB_BANNER,
        MOPUB_INTERSTITIAL,
        UNITYADS_REWARDED,
        UNITYADS_VIDEO
    }

    void Awake()
    {
        // This only logs the choice; the setup below runs whether or not ads were removed.
        if (ShouldShowAds())
        {
            Debug.Log("TGMediation: SHOULD SHOW ADS");
             
        }else{
            
            Debug.Log("TGMediation: HIDE ADS");

           }

        TGHeyZap.Setup();
        // Setup leaves the banner hidden and this hides it again, so the game starts with no
        // banner visible.
        TGHeyZap.HideAds();

        DontDestroyOnLoad(gameObject);

    }



    /// <summary>
    /// Stores the same key that ShouldShowAds reads, saves at once and removes the banner. Banners
    /// and interstitials check this flag; rewarded ads and videos do not.
    /// </summary>
    public static void PurchaseRemoveAds()
    {
        PlayerPrefs.SetInt("REMOVE_ADS_PURCHASED", 1);
        PlayerPrefs.Save();
        HideBanner();
    }

    public static bool ShouldShowAds()
    {
        // GetInt returns 0 for a missing key, so ads show until the purchase stores 1.
        return PlayerPrefs.GetInt(REMOVE_ADS_PURCHASED) == 0;
    }

    public static float GetBannerHeight()
    {
        return TGHeyZap.GetBannerHeight();
    }

    /// <summary>
    /// Raised only when RewardedFinished receives true and there is a subscriber.
    /// </summary>
    public static event System.Action onRewardedFinish;
    public static void RewardedFinished(bool earnedRewarded)
    {
        Debug.Log("TGMediation RewardedFinished");
        // Resumes before raising the event, so handlers run with the time scale already restored.
        ResumeGame();
        if(earnedRewarded && onRewardedFinish != null)
        {   
            Debug.Log("TGMediation CALLING DELEGATE --> onRewardedFinished"); 
            onRewardedFinish(); 
        }
         
    }

    public static void InterstitialFinished()
    {
        Debug.Log("TGMediation InterstitialFinished()");
        ResumeGame();
    }

    public static void HideBanner()
    {
        Debug.Log("TGMediation HideBanner()");
        TGHeyZap.HideAds();
    }

    public static void ShowBanner()
    {
        Debug.Log("TGMediation ShowBanner()");
        if (ShouldShowAds())
            TGHeyZap.ShowAds();
    }

    public static void ShowRewarded()
    {
        Debug.Log("TGMediation ShowRewarded()");

        // Rewarded ads and videos check readiness only; nothing happens when no ad is ready.
        if (TGHeyZap.isReadyRewarded())
        {
            TGHeyZap.ShowRewarded();
        }
    }

    public static void ShowInterstitial()
    {
        if (ShouldShowAds() && TGHeyZap.isReadyInterstitial())
            TGHeyZap.ShowInterstitial();
     }

    public static void ShowVideo()
    {
        Debug.Log("TGMediation ShowVideo()");
        if (TGHeyZap.isReadyVideo())
            TGHeyZap.ShowVideo();
    }

    public static bool isReadyBanner()
    {
        return TGHeyZap.isReadyBanner();
    }

    public static bool isReadyRewarded()
    {
        return TGHeyZap.isReadyRewarded();
    }

    public static bool isReadyInterstitial()
    {
        return TGHeyZap.isReadyInterstitial();
    }

    public static bool isReadyVideo()
    {
        return TGHeyZap.isReadyVideo();
    }

    /// <summary>
    /// For example, at time scale 0.5 the saved value becomes 0.5 and time stops; ResumeGame then
    /// restores 0.5 and unpauses audio.
    /// </summary>
    public static void PauseGame()
    {
        savedTime = Time.timeScale;
        Time.timeScale = 0;
        AudioListener.pause = true;
    }

    public static void ResumeGame()
    {
        Time.timeScale = savedTime;
        AudioListener.pause = false;
        Debug.Log("TGMediation ResumeGame()");
    }


    //REWARD COUNTER 

    static string REWARDED_COUNT = "REWARDED_COUNT";
    static string REWARDED_INITIALIZED = "REWARDED_INITIALIZED";

    static int REWARDED_START_COUNT = 10;
    static int REWARDED_MAX_COUNT = 10;

    static string REMOVE_ADS_PURCHASED = "REMOVE_ADS_PURCHASED";


    /// <summary>
    /// Clamps to the range 0 through REWARDED_MAX_COUNT before saving: 15 becomes 10 and -3 becomes
    /// 0.
    /// </summary>
    public static void SetRewardCount(int qtd)
    {
        if (qtd > REWARDED_MAX_COUNT)
            qtd = REWARDED_MAX_COUNT;

        if (qtd < 0)
            qtd = 0;

        PlayerPrefs.SetInt(REWARDED_COUNT, qtd);
        PlayerPrefs.Save();
    }

    public static int GetRewardCount()
    {
        // Returns 0 when the count has never been stored.
        return PlayerPrefs.GetInt(REWARDED_COUNT);
    }

    /// <summary>
    /// Adds, then clamps the same way: a count of 7 plus 5 is stored as 10, and 2 minus 4 is stored
    /// as 0.
    /// </summary>
    public static void AddRewardCount(int qtd)
    {
        int q = GetRewardCount() + qtd;

        if (q > REWARDED_MAX_COUNT)
            q = REWARDED_MAX_COUNT;

        if (q < 0)
            q = 0;

        PlayerPrefs.SetInt(REWARDED_COUNT, q);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Counts stored by these methods stay between 0 and 10, so adding 10 reaches at least 10 and
    /// clamps to exactly 10.
    /// </summary>
    public static void SetRewardToMax()
    {
        AddRewardCount(REWARDED_MAX_COUNT);

    }

    /// <summary>
    /// On first run REWARDED_INITIALIZED reads 0, so the count is seeded to REWARDED_START_COUNT
    /// once; the stored flag keeps later launches from refilling it.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt(REWARDED_INITIALIZED) == 0)
        {
            PlayerPrefs.SetInt(REWARDED_INITIALIZED, 1);
            SetRewardCount(REWARDED_START_COUNT);
        }
    }
}


/// <summary>
/// Plain data holder pairing a network and an ad group with a range and two identifier strings.
/// </summary>
public class TGNetworkConfig
{
    public TGMediation.NetworkType network;
    public TGMediation.AdType adType;
    public int range;

    public string appid;
    public string zoneid;

    public TGNetworkConfig()
    {
    }
}
