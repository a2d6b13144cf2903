// Stand-in for the ad service: no ad network runs here. AdsController keeps what it is told, and
// has an ad ready only after the host marks one loaded.
using System;
using UnityEngine;

namespace UITemplate
{
    public enum AdsResult
    {
        Finished,
        Failed
    }

    public static class AdsProfiler
    {
        /// <summary>True, since no purchase turned ads off; only a test sets it false.</summary>
        public static bool AdsEnabled = true;
    }

    public class AdsController : MonoBehaviour
    {
        public static AdsController Instance;

        public bool FullscreenLoaded;
        public bool RewardLoaded;
        public bool BannerShown;
        public int BannerReloads;
        public bool Paused;
        public bool CountdownDropped;

        private void Awake()
        {
            Instance = this;
        }

        public bool IsFullscreenReady() => FullscreenLoaded;

        public bool IsRewardReady() => RewardLoaded;

        public void ShowFullscreenAd(Action<AdsResult> callback) => callback?.Invoke(Show(ref FullscreenLoaded));

        public void ShowRewardAd(Action<AdsResult> callback) => callback?.Invoke(Show(ref RewardLoaded));

        public void DropFullscreenCountdown() => CountdownDropped = true;

        public void ToggleBanner(bool show) => BannerShown = show;

        public void ReloadBanner() => BannerReloads++;

        public void PauseByAds(bool pause) => Paused = pause;

        /// <summary>A ready ad is used up by showing it.</summary>
        private static AdsResult Show(ref bool loaded)
        {
            var result = loaded ? AdsResult.Finished : AdsResult.Failed;
            loaded = false;
            return result;
        }
    }

    public class OfflineAdsBanner : MonoBehaviour
    {
        public ScreenOrientation Orientation { get; private set; }

        public void SetOrientation(ScreenOrientation orientation) => Orientation = orientation;
    }
}
