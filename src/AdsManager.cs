/*
 * Singleton that decides whether and where ads show, and keeps the ad-removed flag in PlayerPrefs
 * under the key AdRemoved. The first instance() call runs the constructor, which reads or seeds
 * that flag and skips provider setup when ads are removed. Banners go through the admob plugin
 * under the name defaultBanner, which removeADBanner uses to take them down again. Interstitials
 * are split between Chartboost and admob. saveAdRemove sets the flag in memory and in PlayerPrefs,
 * so later show calls return early unless backdoorOpen is set.
 */
using System;
using UnityEngine;

public class AdsManager {
    public AdType currBanner;
    public AdType currInter;
    /// <summary>
    /// Set by startBannerTime. Until then it holds DateTime's minimum value, so the first
    /// bannerActiveCheck sees a huge elapsed time and shows the banner at once.
    /// </summary>
    private DateTime bannerStartTime;

    /// <summary>
    /// Only ever set to true, in bannerActiveCheck, so that path shows a banner at most once per
    /// manager instance.
    /// </summary>
    public bool bannerActive { get; private set; }

    /// <summary>
    /// Seconds that must pass after startBannerTime before bannerActiveCheck shows the banner; the
    /// check is strictly greater than.
    /// </summary>
    public const int WAIT_BANNER_TIME = 5;
    public bool ad_removed { get; private set; }
    public bool ad_inter_enable = false;
    public bool backdoorOpen = false;   // open ads even if they should not shoew  (such as ad removed)

    /// <summary>
    /// Relative weights by index; each index is cast to AdType, and genBannerCN turns the weights
    /// into running sums.
    /// </summary>
    int[] banner_dist_cn = new int[] {
        0,  // baidu 0
        65, // gdt 65
        35, // admob 35
        0,
    };
    int[] inter_dist_cn = new int[] {
        0,      // baidu 0
        0,      // gdt 0
        50,     // admob 50
        50,
    };
    int banner_enable;  // show which company ads

    const int BAIDU_ENABLE = 1;
    const int GDT_ENABLE = 2;
    const int ADMOB_ENABLE = 4;

    string inter_ready_log;
    string inter_gen_log;
    /// <summary>
    /// Private, so instance() is the only way in. A missing key is seeded with 0 (ads shown), and
    /// any stored value above 0 means removed.
    /// </summary>
    AdsManager() {
        // remove ad
        if (!PlayerPrefs.HasKey("AdRemoved")) {
            PlayerPrefs.SetInt("AdRemoved", 0);
            ad_removed = false;
            Debug.Log("ad_removed false");
        } else {
            Debug.LogFormat("ad_removed={0}", PlayerPrefs.GetInt("AdRemoved"));
            ad_removed = PlayerPrefs.GetInt("AdRemoved") > 0;
        }

        // All three bits are set, so every bit test below passes. Only the early return for
        // removed ads skips provider setup.
        banner_enable = BAIDU_ENABLE | ADMOB_ENABLE | GDT_ENABLE;
        if (ad_removed) {
            // return when remove ad
            return;
        }

        if ((banner_enable & GDT_ENABLE) > 0) {
            Init_AD_GDT();
        }
    }

    #region GDT_INIT
    void Init_AD_GDT()
    {
    }
    #endregion

#region BAIDU_INIT
    void Init_AD_Baidu()
    {
    }
#endregion
    #region GDT
    void Show_Inter_GDT()
    {
    }
    void Show_Banner_GDT(int y_offset, float alpha)
    {
    }
    void Remove_Banner_GDT()
    {
    }
    #endregion

    #region BAIDU
    void Show_Inter_Baidu()
    {
    }
    void Show_Banner_Baidu(int y_offset, float alpha)
    {
    }
    void Remove_Banner_Baidu()
    {
    }
    #endregion

    #region public

    static AdsManager adsInstance;
    public static AdsManager instance()
    {
        if (adsInstance == null) {
            adsInstance = new AdsManager();
        }
        return adsInstance;
    }

    public void startBannerTime()
    {
        bannerStartTime = DateTime.Now;
    }

    /// <summary>
    /// Meant to be polled. Once more than WAIT_BANNER_TIME seconds have passed, it shows the banner
    /// and latches bannerActive, so later calls do nothing.
    /// </summary>
    public void bannerActiveCheck(BannerAlign by)
    {
        if (!bannerActive) {
            if (DateTime.Now.Subtract(bannerStartTime).TotalSeconds > WAIT_BANNER_TIME) {
                bannerActive = true;
                showADBanner(by);
            }
        }
    }

    public void showADBanner(BannerAlign by = BannerAlign.BOTTOM_Y_0)
    {
        if (ad_removed && !backdoorOpen) {
            return;
        }

        int y_offset = 0;
        // BOTTOM_Y_15 gives an offset of -15, and any other alignment keeps offset 0.
        if (by == BannerAlign.BOTTOM_Y_0) {
            y_offset = 0;
        } else if (by == BannerAlign.BOTTOM_Y_15) {
            y_offset = -15;     // up 15 pix
        }
        // The name defaultBanner must match the one removeADBanner passes to removeBanner.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, y_offset, "defaultBanner");
    }

    public void showADInter()
    {
        if (ad_removed && !backdoorOpen) {
            return;
        }
        inter_gen_log = "0";

        admob.Admob ad = admob.Admob.Instance();
        // Range(0, 100) returns 0 to 99, so values 0 to 49 go to Chartboost. Otherwise admob shows
        // if an ad is loaded, or starts a load, and ShowADs.onInterstitialEvent displays it when
        // it loads.
        if (UnityEngine.Random.Range(0, 100) < 50) {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
        else if (ad.isInterstitialReady()) {
            ad.showInterstitial();
        } else {
            ad.loadInterstitial();
        }

    }

    /// <summary>
    /// Weighted pick: weights 0, 65, 35, 0 give running sums 0, 65, 100, 100, and the first index
    /// whose sum is above rnd wins.
    /// </summary>
    AdType genBannerCN()
    {
        // use weight
        // add all setup val
        int rnd;
        int max_ad_num = 4;
        int[] val_add = new int[max_ad_num];

        int val_sum = 0;
        for (int i = 0; i < max_ad_num; i++) {
            val_sum += banner_dist_cn[i];
            val_add[i] = val_sum;
        }

        // The integer Range excludes val_sum. If all weights were 0, rnd is 0, no running sum
        // exceeds it, and the method falls back to AD_BAIDU.
        rnd = UnityEngine.Random.Range(0, val_sum);
        Debug.LogFormat("banner rand ad = {0} val_add = {1}", rnd, val_sum);

        for (int i=0; i<max_ad_num; i++) {
            if (rnd < val_add[i]) {
                Debug.LogFormat("banner gen ad type = {0}", (AdType)i);
                return (AdType)i;
            }
        }

        return AdType.AD_BAIDU;
    }
    /// <summary>
    /// Same weighted pick, but only over indices whose interReady is true. Example: with only 2 and
    /// 3 ready, val_add holds 50 and 100, so rnd 0 to 49 picks 2 and rnd 50 to 99 picks 3.
    /// </summary>
    AdType genInterCN()
    {
        int rnd;
        int max_ad_num = 4;
        int[] val_add = new int[max_ad_num];
        int val_sum = 0;

        int[] avail_ad = new int[max_ad_num];
        int num_avail_ad = 0;
        // Gets one character per index, 1 for ready and 0 for not, for example 0011.
        inter_ready_log = string.Empty;
        for (int i = 0; i < max_ad_num; i++) {
            if (interReady((AdType)i)) {
                avail_ad[num_avail_ad ++] = i;
                inter_ready_log += "1";
            } else {
                inter_ready_log += "0";
                Debug.LogFormat("{0} NOT READY", (AdType)i);
            }
        }
        Debug.LogFormat("ready count = {0}", num_avail_ad);
        for (int i=0; i<num_avail_ad; i++) {
            val_sum += inter_dist_cn[avail_ad[i]];
            // val_add is indexed by position in avail_ad, not by AdType, so the pick below reads
            // the type back from avail_ad.
            val_add[i] = val_sum;
        }
        rnd = UnityEngine.Random.Range(0, val_sum);
        Debug.LogFormat("inter rand ad = {0} val_add = {1}", rnd, val_sum);

        for (int i = 0; i < num_avail_ad; i++) {
            if (rnd < val_add[i] && avail_ad[i] < max_ad_num) {
                Debug.LogFormat("inter gen ad type = {0}", (AdType)avail_ad[i]);
                return (AdType)avail_ad[i];
            }
        }

        // Reached when nothing is ready: val_sum is 0 and no sum exceeds rnd.
        return AdType.AD_ADMOB;
    }

    /// <summary>
    /// Baidu and GDT always report not ready here, so only admob and Chartboost can count as ready.
    /// </summary>
    public bool interReady(AdType ad)
    {
        switch (ad) {
            case AdType.AD_BAIDU:
            return false;
            case AdType.AD_GDT:
            return false;
            case AdType.AD_ADMOB:
            return admob.Admob.Instance().isInterstitialReady();
            case AdType.AD_CHARTBOOST:
            return ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
        return false;
    }
    public bool IsInterReady()
    {
        for (int i=0; i<4; i++) {
            if (interReady((AdType)i)) {
                return true;
            }
        }
        return false;
    }
    public void CacheADInter()
    {
        if (!ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen)) {
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        }
    }

    /// <summary>
    /// Returns early once ad_removed is true, so a purchase flow must call this before
    /// saveAdRemove.
    /// </summary>
    public void removeADBanner()
    {
        if (ad_removed) {
            return;
        }
        if ((banner_enable & GDT_ENABLE) > 0) {
            Remove_Banner_GDT();
        }
        if ((banner_enable & ADMOB_ENABLE) > 0) {
            admob.Admob.Instance().removeBanner("defaultBanner");
        }

    }
    public void saveAdRemove()
    {
        PlayerPrefs.SetInt("AdRemoved", 1);
        ad_removed = true;

    }
    public string InterLog()
    {
        // Ready flags, then a colon, then the marker set by showADInter, for example 0011:0.
        return inter_ready_log + ":" + inter_gen_log;
    }
    #endregion
}
