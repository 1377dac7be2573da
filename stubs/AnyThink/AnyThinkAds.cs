// Stand-in for the AnyThink (TopOn) ad SDK's Unity API (namespace AnyThinkAds.Api): ATSDKAPI,
// ATRewardedVideo, ATBannerAd, ATSize, ATBannerAdLoadingExtra, ATCallbackInfo and the listener
// interfaces the game implements. A plain ad network: init succeeds; a rewarded video loads (the
// loaded callback on a later frame), shows, plays for ATRewardedVideo.playSeconds and closes with
// its callbacks in the order start, reward, end, close; a banner loads and shows. Every callback
// runs on the frame loop. ATRewardedVideo.failNextLoad makes the next load fail (the not-ready path).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }

    public interface ATRewardedVideoListener
    {
        void onRewardedVideoAdLoaded(string unitId);
        void onRewardedVideoAdLoadFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayStart(string unitId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayEnd(string unitId, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayClosed(string unitId, bool isReward, ATCallbackInfo callbackInfo);
        void onRewardedVideoAdPlayClicked(string unitId, ATCallbackInfo callbackInfo);
        void onReward(string unitId, ATCallbackInfo callbackInfo);
    }

    public interface ATBannerAdListener
    {
        void onAdLoad(string unitId);
        void onAdLoadFail(string unitId, string code, string message);
        void onAdImpress(string unitId, ATCallbackInfo callbackInfo);
        void onAdClick(string unitId, ATCallbackInfo callbackInfo);
        void onAdAutoRefresh(string unitId, ATCallbackInfo callbackInfo);
        void onAdAutoRefreshFail(string unitId, string code, string message);
        void onAdClose(string unitId);
        void onAdCloseButtonTapped(string unitId, ATCallbackInfo callbackInfo);
    }

    /// What the SDK tells about a shown ad (the game reads none of it).
    public class ATCallbackInfo
    {
        internal readonly string placementId;
        internal ATCallbackInfo(string placementId) { this.placementId = placementId; }
    }

    public class ATSize
    {
        internal readonly int width, height;
        internal readonly bool usesPixel;
        public ATSize(int width, int height, bool usesPixel)
        {
            this.width = width;
            this.height = height;
            this.usesPixel = usesPixel;
        }
    }

    public class ATBannerAdLoadingExtra
    {
        public static readonly string kATBannerAdLoadingExtraBannerAdSizeStruct = "banner_ad_size_struct";
        public static readonly string kATBannerAdShowingPisitionBottom = "bottom";
    }

    public class ATSDKAPI
    {
        public static void setLogDebug(bool isDebug) => Debug.Log("[AnyThink] setLogDebug " + isDebug);

        /// Starts the SDK; initSuccess comes on the next frame.
        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            Debug.Log("[AnyThink] initSDK " + appId);
            AdClock.Next(() => listener?.initSuccess());
        }

        /// The device is not in the EU, and no consent level was set (0).
        public static bool isEUTraffic() => false;
        public static int getGDPRLevel() => 0;
        public static void showGDPRAuth() => Debug.Log("[AnyThink] showGDPRAuth");
    }

    public class ATRewardedVideo
    {
        /// Set by a test: the next load fails (onRewardedVideoAdLoadFail), then it clears itself.
        public static bool failNextLoad;
        /// How long a shown video plays before its reward and close (game seconds).
        public static float playSeconds = 1f;

        public static ATRewardedVideo Instance { get; } = new ATRewardedVideo();

        // a fresh scene (a test's new game) starts with no video loaded, loading or playing
        static ATRewardedVideo() { EngineLoop.OnReset += () => { Instance.placements.Clear(); failNextLoad = false; }; }

        sealed class Placement
        {
            public bool loading, ready, playing;
            public ATRewardedVideoListener listener;
            public string userId, customData;
        }

        readonly Dictionary<string, Placement> placements = new Dictionary<string, Placement>();
        ATRewardedVideoListener listener;

        Placement Of(string id)
        {
            id ??= "";
            if (!placements.TryGetValue(id, out var p)) placements[id] = p = new Placement();
            return p;
        }

        public void setListener(ATRewardedVideoListener listener) { this.listener = listener; }

        public void setUserData(string placementId, string userId, string customData)
        {
            var p = Of(placementId);
            p.userId = userId;
            p.customData = customData;
        }

        /// Loads a video for the placement; the loaded (or failed) callback comes on the next frame.
        public void loadVideoAd(string placementId, Dictionary<string, string> pairs)
        {
            var p = Of(placementId);
            p.listener = listener;
            if (p.loading || p.playing) return;
            bool fail = failNextLoad;
            failNextLoad = false;
            p.loading = true;
            AdClock.Next(() =>
            {
                p.loading = false;
                if (fail)
                {
                    Debug.Log("[AnyThink] rewarded video load failed: " + placementId);
                    p.listener?.onRewardedVideoAdLoadFail(placementId, "-1", "no fill");
                    return;
                }
                p.ready = true;
                Debug.Log("[AnyThink] rewarded video loaded: " + placementId);
                p.listener?.onRewardedVideoAdLoaded(placementId);
            });
        }

        public bool hasAdReady(string placementId) => Of(placementId).ready;

        /// Shows the loaded video: play start on the next frame, then after playSeconds the reward,
        /// the play end and the close (with isReward true). A video not loaded fails to play.
        public void showAd(string placementId)
        {
            var p = Of(placementId);
            var l = p.listener ?? listener;
            var info = new ATCallbackInfo(placementId);
            if (!p.ready || p.playing)
            {
                AdClock.Next(() => l?.onRewardedVideoAdPlayFail(placementId, "-1", "ad not ready"));
                return;
            }
            p.ready = false;
            p.playing = true;
            Debug.Log("[AnyThink] rewarded video shown: " + placementId + " user " + p.userId);
            AdClock.Next(() =>
            {
                l?.onRewardedVideoAdPlayStart(placementId, info);
                AdClock.After(playSeconds, () =>
                {
                    l?.onReward(placementId, info);
                    l?.onRewardedVideoAdPlayEnd(placementId, info);
                    p.playing = false;
                    l?.onRewardedVideoAdPlayClosed(placementId, true, info);
                });
            });
        }
    }

    public class ATBannerAd
    {
        public static ATBannerAd Instance { get; } = new ATBannerAd();

        static ATBannerAd() { EngineLoop.OnReset += () => { Instance.loaded.Clear(); Instance.shown.Clear(); }; }

        ATBannerAdListener listener;
        readonly HashSet<string> loaded = new HashSet<string>();
        readonly HashSet<string> shown = new HashSet<string>();

        public void setListener(ATBannerAdListener listener) { this.listener = listener; }

        /// Loads a banner; onAdLoad comes on the next frame.
        public void loadBannerAd(string placementId, Dictionary<string, object> pairs)
        {
            var l = listener;
            AdClock.Next(() =>
            {
                loaded.Add(placementId ?? "");
                l?.onAdLoad(placementId);
            });
        }

        /// Shows a loaded banner at the position; onAdImpress comes on the next frame.
        public void showBannerAd(string placementId, string position)
        {
            var l = listener;
            if (!loaded.Contains(placementId ?? "")) { Debug.Log("[AnyThink] banner not loaded: " + placementId); return; }
            shown.Add(placementId ?? "");
            Debug.Log("[AnyThink] banner shown at " + position + ": " + placementId);
            AdClock.Next(() => l?.onAdImpress(placementId, new ATCallbackInfo(placementId)));
        }

        /// Removes the banner (no callback).
        public void cleanBannerAd(string placementId)
        {
            loaded.Remove(placementId ?? "");
            shown.Remove(placementId ?? "");
        }
    }

    /// The SDK's callbacks, run on the frame loop: on the next frame, or once some game time has passed.
    static class AdClock
    {
        static readonly List<(float at, Action action)> timed = new List<(float, Action)>();
        static bool hooked;

        internal static void Next(Action a) => EngineLoop.Post(() => Run(a));

        internal static void After(float seconds, Action a)
        {
            if (!hooked)
            {
                hooked = true;
                EngineLoop.OnReset += timed.Clear;
                EngineLoop.AddUpdater(Tick);
            }
            timed.Add((Time.time + seconds, a));
        }

        static void Tick()
        {
            foreach (var t in timed.ToArray())
            {
                if (Time.time < t.at) continue;
                timed.Remove(t);
                Run(t.action);
            }
        }

        static void Run(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
