// Stand-in for the AdMob plugin's Admob class: keeps shown banners and one loaded interstitial.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public class Admob
    {
        static Admob instance;
        public List<string> banners = new List<string>();
        bool interstitialLoaded;
        public event Action<string, string> bannerEventHandler, interstitialEventHandler, rewardedVideoEventHandler, nativeBannerEventHandler;

        public static Admob Instance()
        {
            if (instance == null)
                instance = new Admob();
            return instance;
        }

        /// <summary>
        /// Does nothing here; the AdMob plugin sets up its ads with these IDs.
        /// </summary>
        public void initAdmob(string bannerID, string interstitialID)
        {
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            if (!banners.Contains(instanceName))
                banners.Add(instanceName);
        }

        public void removeBanner(string instanceName)
        {
            banners.Remove(instanceName);
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        /// <summary>
        /// Always loads a frame later here; the plugin requests an ad over the network, which can
        /// fail.
        /// </summary>
        public void loadInterstitial()
        {
            Engine.NextFrame(() =>
            {
                interstitialLoaded = true;
                if (interstitialEventHandler != null)
                    interstitialEventHandler(AdmobEvent.onAdLoaded, "");
            });
        }

        public void showInterstitial()
        {
            if (!interstitialLoaded)
                return;
            interstitialLoaded = false;
            Debug.Log("Admob shows an interstitial");
            Engine.NextFrame(() =>
            {
                if (interstitialEventHandler != null)
                    interstitialEventHandler(AdmobEvent.onAdClosed, "");
            });
        }
    }
}
