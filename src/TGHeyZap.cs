/*
 * Wraps the Heyzap SDK's banner, interstitial, video and rewarded ads behind static calls and
 * keeps one readiness flag per ad kind in static fields. Setup runs once. It starts the SDK and
 * creates a persistent listener object whose Awake registers the display listeners. It then
 * fetches the three full-screen kinds and shows, then hides, the banner. The listeners turn the
 * SDK's state strings into flag changes and into pause, resume and reward calls on TGMediation,
 * and each show triggers a refetch so the next ad can load. Callers check the isReady methods
 * before calling the Show methods.
 */
using UnityEngine;
using Heyzap;
using System;
public class TGHeyZap : MonoBehaviour{

    /// <summary>
    /// Each readiness flag is raised by its listener on "available" and lowered on fetch failure.
    /// The three full-screen flags are also lowered when their ad shows.
    /// </summary>
    private static bool _isReadyBanner = false;
    private static bool _isReadyInterstitial = false;
    private static bool _isReadyRewarded = false;
    private static bool _isReadyVideo = false;

    /// <summary>
    /// Set from "show" until the ad hides or fails; the refetch made on "show" can fail while the
    /// ad is still on screen.
    /// </summary>
    private static bool _isShowingInterstitial = false;
    /// <summary>
    /// Does the same job for video that the interstitial flag does: a fetch failure during playback
    /// must not resume the game.
    /// </summary>
    private static bool _isShowingVideo = false;

    /// <summary>
    /// Remembers whether the banner should be visible, so SetAdListeners can decide whether to hide
    /// the banner or show it again after registering.
    /// </summary>
    private static bool _shouldShowBanner = false;

    /// <summary>
    /// Guards Setup so the SDK is started and the listener object is created only once.
    /// </summary>
    public static bool initialized = false;

    public static void Setup()
    {
         
        if (!initialized)
        {

            Debug.Log("TGMediation TGHeyZap = SETUP");

            initialized = true;

            HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);


            //create the TG Listener
            GameObject g = new GameObject("TGHeyZapListener");
            DontDestroyOnLoad(g);
     
            // AddComponent runs the new component's Awake immediately, so all four listeners are
            // registered before the fetches below.
            g.AddComponent<TGHeyZap>();

            SetupVideo();
            SetupInterstitial();
            SetupRewarded();
            // Showing and then hiding leaves the banner created at the top but hidden, with
            // _shouldShowBanner false.
            ShowAds();
            HideAds();
        }

    }

    /// <summary>
    /// Requests a video ad; the result arrives later through the video listener as "available" or
    /// "fetch_failed".
    /// </summary>
    public static void SetupVideo()
    { 
        HZVideoAd.Fetch();
    } 


    public static void SetupInterstitial()
    { 
        HZInterstitialAd.Fetch();
    }

    public static void SetupRewarded()
    {
       
        HZIncentivizedAd.Fetch();
    }

    /// <summary>
    /// Registers every listener as soon as the component is added, which Setup does before the
    /// first fetches.
    /// </summary>
    void Awake()
    {
        SetAdListeners();
        SetInterstitialListeners();
        SetRewardedListeners();
        SetVideoListeners();
    }


    /// <summary>
    /// Destroys any existing banner first, so each call shows the banner again from scratch at the
    /// top.
    /// </summary>
    public static void ShowAds()
    {
        Debug.Log("TGHeyZap ShowAds()");

        HZBannerAd.Destroy();

        HZBannerShowOptions showOptions = new HZBannerShowOptions();
        showOptions.Position = "top";
        HZBannerAd.ShowWithOptions(showOptions);

        _shouldShowBanner = true;

    }
    /// <summary>
    /// Hides without destroying; a later ShowAds destroys the banner and recreates it.
    /// </summary>
    public static void HideAds()
    {
        Debug.Log("TGHeyZap HideAds()");


        HZBannerAd.Hide();

        _shouldShowBanner = false;

    }
    /// <summary>
    /// Returns the height the SDK reports, or 0 when it reports no current banner dimensions.
    /// </summary>
    public static float GetBannerHeight()
    {
        Rect r = new Rect(0,0,0,0);

        if (HZBannerAd.GetCurrentBannerDimensions(out r))
        {
            return r.height;
        }else{
            return 0;
        }
     }

    /// <summary>
    /// Registers the banner listener, then applies the remembered intent: it hides the banner
    /// unless a show was requested, and in that case shows it again only if the banner is already
    /// marked ready.
    /// </summary>
    public void SetAdListeners()
    {

        HZBannerAd.AdDisplayListener listener = delegate(string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                _isReadyBanner = true;
            }

            if (adState.Equals("hide"))
            {
            }
            if (adState.Equals("click"))
            {
            }
            if (adState.Equals("failed"))
            {
                _isReadyBanner = false;
            }
            if (adState.Equals("available"))
            {
                _isReadyBanner = true;
            }
            if (adState.Equals("fetch_failed"))
            {
                _isReadyBanner = false;
            }

            if (adState.Equals("audio_starting"))
            {
            }

            if (adState.Equals("audio_finished"))
            {
            }
        };

        HZBannerAd.SetDisplayListener(listener);


        // When this runs from Awake during Setup, ShowAds has not run yet and _shouldShowBanner is
        // still false, so the banner is hidden here.
        if(!_shouldShowBanner)
        {
            HideAds(); 
        }
        else if(_isReadyBanner && _isReadyBanner)
        {
            ShowAds();
        }

    }

    /// <summary>
    /// Maps video ad states to flags and game control. A show pauses the game and refetches; hide,
    /// click and failure resume the game through InterstitialFinished.
    /// </summary>
    public void SetVideoListeners()
    {
        HZVideoAd.AdDisplayListener listener = delegate(string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                _isReadyVideo = false;
                // Marks the video as on screen so that a failure of the refetch below does not
                // resume the game during playback.
                _isShowingVideo = true;

                // Refetches at once so another video can load while this one plays.
                HZVideoAd.Fetch();
                TGMediation.PauseGame();

            }

            if (adState.Equals("hide"))
            {
                _isShowingVideo = false;
                TGMediation.InterstitialFinished();
            }
            if (adState.Equals("click"))
            {
                // A click resumes the game just as hide does.
                TGMediation.InterstitialFinished();
            }
            if (adState.Equals("failed"))
            {
                _isReadyVideo = false;
                _isShowingVideo = false;
                TGMediation.InterstitialFinished();
            }
            if (adState.Equals("available"))
            {
                _isReadyVideo = true;
            }
            if (adState.Equals("fetch_failed"))
            {
                _isReadyVideo = false;
                // A failed fetch also resumes, in case a pause was made while waiting on this ad,
                // but not while a video is still on screen.
                if (!_isShowingVideo)
                {
                    TGMediation.ResumeGame();
                }
            }

            if (adState.Equals("audio_starting"))
            {
                // The SDK's audio notices pause and unpause all Unity audio around the ad's sound.
                AudioListener.pause = true;
            }

            if (adState.Equals("audio_finished"))
            {
                AudioListener.pause = false;
            }
        };

        HZVideoAd.SetDisplayListener(listener);
    }

    /// <summary>
    /// Handles states the same way as the video listener, using the interstitial flags and refetch.
    /// </summary>
    public void SetInterstitialListeners()
    {
        HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                _isReadyInterstitial = false;
                _isShowingInterstitial = true;

                HZInterstitialAd.Fetch();

                TGMediation.PauseGame();

            }

            if (adState.Equals("hide"))
            {
                _isShowingInterstitial = false;
                TGMediation.InterstitialFinished();
                 
            }
            if (adState.Equals("click"))
            {
                TGMediation.InterstitialFinished();
            }
            if (adState.Equals("failed"))
            {
                _isReadyInterstitial = false;
                _isShowingInterstitial = false;
                TGMediation.InterstitialFinished();
            }
            if (adState.Equals("available"))
            {
                _isReadyInterstitial = true;
            }
            if (adState.Equals("fetch_failed"))
            {
                _isReadyInterstitial = false;
                if (!_isShowingInterstitial)
                {
                    TGMediation.ResumeGame();
                }
            }

            if (adState.Equals("audio_starting"))
            {
                AudioListener.pause = true;
            }

            if (adState.Equals("audio_finished"))
            {
                AudioListener.pause = false;
            }
        };

        HZInterstitialAd.SetDisplayListener(listener);
    } 

    /// <summary>
    /// Maps rewarded ad states. A show pauses the game and refetches. Hide, click, failure and an
    /// incomplete result call RewardedFinished(false), which resumes the game without a reward;
    /// only a complete result passes true.
    /// </summary>
    public void SetRewardedListeners()
    {
        HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag)
        {
            if (adState.Equals("show"))
            {
                _isReadyRewarded = false;

                HZIncentivizedAd.Fetch();
                TGMediation.PauseGame();
            }

            if (adState.Equals("hide"))
            {
                TGMediation.RewardedFinished(false);
                
            }
            if (adState.Equals("click"))
            {
                TGMediation.RewardedFinished(false);
               
            }
            if (adState.Equals("failed"))
            {
                TGMediation.RewardedFinished(false);
            
            }
            if (adState.Equals("available"))
            {
                _isReadyRewarded = true;
            }
            // Unlike the other full-screen listeners, a fetch failure here only lowers the flag
            // and does not resume the game.
            if (adState.Equals("fetch_failed"))
            {
                _isReadyRewarded = false;
            }
           
            // Several of these states may arrive for one viewing. Each of them resumes the game,
            // but only this one leads to the reward event.
            if (adState.Equals("incentivized_result_complete"))
            {
                TGMediation.RewardedFinished(true);
                
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                TGMediation.RewardedFinished(false);

            }
        };

        HZIncentivizedAd.SetDisplayListener(listener);
    }

    /// <summary>
    /// These return the cached flags only; they do not query the SDK.
    /// </summary>
    public static bool isReadyBanner()
    {
        return _isReadyBanner;
    }
    public static bool isReadyInterstitial()
    {
        return _isReadyInterstitial;
    }

    public static bool isReadyRewarded()
    {
        return _isReadyRewarded;
    }

    public static bool isReadyVideo()
    {
        return _isReadyVideo;
    }

    /// <summary>
    /// Shows without checking readiness; TGMediation checks isReadyInterstitial before calling
    /// this.
    /// </summary>
    public static void ShowInterstitial()
    {
        Debug.Log("TGHeyZap - ShowInterstitial");
        HZInterstitialAd.Show();

    }
    public static void ShowRewarded()
    {
        Debug.Log("TGHeyZap - ShowRewarded");
        HZIncentivizedAd.Show();

    }

    public static void ShowVideo()
    {
        Debug.Log("TGHeyZap - ShowVideo");
        HZVideoAd.Show();

    }
} 
