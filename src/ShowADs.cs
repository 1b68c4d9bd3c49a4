/*
 * Sets up admob, Chartboost and Unity Ads in Awake, and serves rewarded videos from Unity Ads or
 * Chartboost. ShowADVideo goes through CheckAD, which picks a ready provider. A finished Unity
 * video and a closed Chartboost video both end in RewardedVideoCallback, which sets
 * adAlreadyShowed and asks gameUICtrl for the reward effect. That flag blocks further videos until
 * SetVideoCanShowAgain or Start clears it. Admob interstitials are shown as soon as they report
 * loaded.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class ShowADs : MonoBehaviour {
    admob.Admob ad;
    public string AndroidAdmobBannerID;
    public string AndroidAdmobInterID;
    public string IOSAdmobBannerID;
    public string IOSAdmobInterID;
    public string AndroidU3DGameID;
    public string IOSU3DGameID;
    public GameUIController gameUICtrl;
    public Text popUp;
    public static ShowADs instance;
    string gameID = null;

    bool chartComplete = false;

    public bool adAlreadyShowed { get; private set; }
	void Start () {
        //Set Ads can show again
        adAlreadyShowed = false;
        chartComplete = false;
        // Caches at HomeScreen early so that hasRewardedVideo can report true by the time a video
        // is requested.
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
    }

    void Awake()
    {
        //Admob setup
        InitAdmob();
        // The handlers are attached in Awake, so they are in place before Start asks Chartboost to
        // cache.
        ChartboostSetup();

        //Unity ADS setup
        gameID = AndroidU3DGameID;
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameID);
        }
        instance = this;
    }

    void InitAdmob()
    {
        ad = admob.Admob.Instance();
        //Admob bannerId interstitialId
        ad.initAdmob(AndroidAdmobBannerID, AndroidAdmobInterID);

        ad.bannerEventHandler += onBannerEvent;
        ad.interstitialEventHandler += onInterstitialEvent;
        ad.rewardedVideoEventHandler += onRewardedVideoEvent;
        ad.nativeBannerEventHandler += onNativeBannerEvent;
		Debug.Log ("admob inited -------------");
    }

    void onBannerEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onAdmobBannerEvent---" + eventName + " " + msg);
    }

    void onInterstitialEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onAdmobEvent---" + eventName + " " + msg);

        // Pairs with AdsManager.showADInter, which only calls loadInterstitial when nothing is
        // ready. Any loaded interstitial event leads to a display here.
        if (eventName == admob.AdmobEvent.onAdLoaded)
        {
            admob.Admob.Instance().showInterstitial();
        }
    }

    void onRewardedVideoEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onRewardedVideoEvent---" + eventName + " " + msg);
    }
    void onNativeBannerEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onAdmobNativeBannerEvent---" + eventName + " " + msg);
    }

    #region chartboost
    private void ChartboostSetup()
    {
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

        Chartboost.didCloseInterstitial += didCloseInterstitial;
    }

    public void popTip(string tip)
    {
        popUp.text = tip;
        popUp.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// After one rewarded video, this returns early until SetVideoCanShowAgain resets the flag.
    /// </summary>
    public void ShowADVideo()
    {
        if (adAlreadyShowed) {
            Debug.Log("Video already show!");
            return;
        }

        CheckAD();
    }

    void RewardResult()
    {
        gameUICtrl.RewardVideoEffect();
    }

    public bool AdReady()
    {
        // True if either provider has a rewarded video, which matches the cases where CheckAD
        // shows a video instead of the tip.
        if ((Advertisement.isInitialized && Advertisement.IsReady(ConstantsADs.RewardedZoneId)) || Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
            return true;
        return false;
    }

    public void CacheVideoAds()
    {
        if (!Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
        {
            Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
        }
    }

    public void SetVideoCanShowAgain()
    {
        adAlreadyShowed = false;
        Debug.Log("Set Video Ad Can Show Again!!");
    }
    
    private void ShowUnityVideo()
    {
        // handleShowResult receives the outcome once Unity Ads is done showing the video.
        var options = new ShowOptions { resultCallback = handleShowResult };
        Advertisement.Show(ConstantsADs.RewardedZoneId, options);
    }
    private void CheckAD()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady(ConstantsADs.RewardedZoneId) && Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
        {
            Debug.Log("Video all ready");
            // Range(0, 100) gives 0 to 99. Values 51 to 99 (49 cases) go to Unity Ads, and 0 to 50
            // (51 cases) go to Chartboost.
            if (UnityEngine.Random.Range(0, 100) > 50)
            {
                ShowUnityVideo();
            } else
            {
                Chartboost.showRewardedVideo(CBLocation.HomeScreen);
            }
        } else if (Advertisement.isInitialized && Advertisement.IsReady(ConstantsADs.RewardedZoneId))
        {
            Debug.Log("Video Unity ready");
            ShowUnityVideo();
        } else if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
        {
            Chartboost.showRewardedVideo(CBLocation.HomeScreen);
        } else
        {
            popTip("AD NOT READY");
        }
    }

    void handleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished Unity video grants the reward; skipped or failed ones only log.
            case ShowResult.Finished:
                RewardedVideoCallback();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    void RewardedVideoCallback()
    {
        Debug.Log("The ad was successfully shown.");
        adAlreadyShowed = true;
        RewardResult();
    }

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        Debug.Log(String.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location)
    {
        Debug.Log("didDismissRewardedVideo: " + location);
    }

    void didCloseRewardedVideo(CBLocation location)
    {
        Debug.Log("didCloseRewardedVideo: " + location);
        // A close grants the reward whether or not didCompleteRewardedVideo fired, and
        // adAlreadyShowed stops a second grant for the same video.
        if (!adAlreadyShowed)
        {
            RewardedVideoCallback();
        }
    }

    void didClickRewardedVideo(CBLocation location)
    {
        Debug.Log("didClickRewardedVideo: " + location);
    }

    void didCacheRewardedVideo(CBLocation location)
    {
        Debug.Log("didCacheRewardedVideo: " + location);
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // Only logs; the reward comes from didCloseRewardedVideo.
        Debug.Log(String.Format("chartboost:didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
    }

    void didDisplayRewardedVideo(CBLocation location)
    {
        Debug.Log("didDisplayRewardedVideo: " + location);
    }

    void didCloseInterstitial(CBLocation location)
    {
        // Hides the loading indicator once a Chartboost interstitial closes.
        gameUICtrl.DisableLoading();
    }
    #endregion
}
