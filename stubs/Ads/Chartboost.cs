// Stand-in for the Chartboost SDK: caches ads per location and raises its events on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public static class Chartboost
    {
        static HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static HashSet<CBLocation> videos = new HashSet<CBLocation>();
        public static event Action<CBLocation> didCacheRewardedVideo, didDisplayRewardedVideo, didCloseRewardedVideo,
            didDismissRewardedVideo, didClickRewardedVideo, didCloseInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location)
        {
            Engine.NextFrame(() => interstitials.Add(location));
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location))
                return;
            Debug.Log("Chartboost shows an interstitial");
            Engine.NextFrame(() => Raise(didCloseInterstitial, location));
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            // Caching always succeeds here; the SDK can raise didFailToLoadRewardedVideo instead.
            Engine.NextFrame(() =>
            {
                videos.Add(location);
                Raise(didCacheRewardedVideo, location);
            });
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return videos.Contains(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!videos.Remove(location))
                return;
            Debug.Log("Chartboost shows a rewarded video");
            // All four events fire in one frame here, not across the video's playback.
            Engine.NextFrame(() =>
            {
                Raise(didDisplayRewardedVideo, location);
                // The reward is fixed at 1 here, unlike the SDK's configured reward.
                if (didCompleteRewardedVideo != null)
                    didCompleteRewardedVideo(location, 1);
                Raise(didCloseRewardedVideo, location);
                Raise(didDismissRewardedVideo, location);
            });
        }

        static void Raise(Action<CBLocation> handler, CBLocation location)
        {
            if (handler != null)
                handler(location);
        }
    }
}
