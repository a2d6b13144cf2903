/*
 * Drives AdsManager through the stub engine, ad controller, Facebook SDK and Android bridge,
 * checking its Awake, banner toggling, screen turns, and static ad calls with and without an
 * AdsController. Each test builds its manager with Build and reads console output through Output,
 * where the stub bridge and the stub Facebook SDK write their calls.
 */
using System;
using System.IO;
using System.Reflection;
using Facebook.Unity;
using UITemplate;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsManagerTests
    {
        private readonly AdsController controller;

        /// <summary>
        /// xUnit makes a new instance for each test, so this resets the shared statics to portrait
        /// 1080x1920 at 480 dpi with ads on, and the fresh controller's Awake makes it
        /// AdsController.Instance.
        /// </summary>
        public AdsManagerTests()
        {
            Screen.width = 1080;
            Screen.height = 1920;
            Screen.dpi = 480;
            AdsProfiler.AdsEnabled = true;
            controller = new GameObject("AdsController").AddComponent<AdsController>();
        }

        [Fact]
        public void AwakeReadsTheBridgeStartsFacebookAndShowsTheBanner()
        {
            // Back to the value the game starts with.
            typeof(AdsManager).GetField("invincible", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            // Cleared so the assertion below sees this test's Awake start Facebook, not an earlier
            // test's.
            FB.IsInitialized = false;

            AdsManager manager = null;
            var firstOutput = Output(() => manager = Build(true));

            Assert.False(AdsManager.IsInvincible());
            // The stub bridge writes the isInvincible call and answers default(bool), which is why
            // IsInvincible reports false after Awake.
            Assert.Contains("isInvincible", firstOutput);
            Assert.True(FB.IsInitialized);
            Assert.DoesNotContain("ActivateApp", firstOutput);
            Assert.Same(manager, AdsManager.CurrentInstance);
            Assert.True(controller.BannerShown);
            Assert.Equal(new Vector2(0, 150), manager.BannerPanel.sizeDelta);
            // A second Awake finds Facebook already initialised and is expected to call
            // ActivateApp instead.
            Assert.Contains("ActivateApp", Output(() => Build(true)));
        }

        [Fact]
        public void ToggleBannerSizesBothPanelsByTheScreenHeight()
        {
            var manager = Build(false);
            Assert.Equal(new Vector2(0, 0), manager.BannerPanel.sizeDelta);

            manager.ToggleBanner(true);
            Assert.Equal(new Vector2(0, 150), manager.BannerPanel.sizeDelta);
            // The main panel shrinks by the banner's height, so the two together keep the full
            // screen.
            Assert.Equal(new Vector2(0, -150), manager.MainPanel.sizeDelta);
            Assert.True(controller.BannerShown);

            Screen.height = 2400;
            manager.ToggleBanner(true);
            // Expected heights are written as DpxRatio 3 times a number over ScaleRatio: 2400/1920
            // = 1.25 gives 3*90/1.25 = 216, and below 1080/1920 = 0.5625 gives 3*33/0.5625 = 176.
            Assert.Equal(new Vector2(0, 3 * 90 / 1.25f), manager.BannerPanel.sizeDelta);

            Screen.height = 1080;
            manager.ToggleBanner(true);
            Assert.Equal(new Vector2(0, 3 * 33 / 0.5625f), manager.BannerPanel.sizeDelta);

            manager.ToggleBanner(false);
            Assert.Equal(new Vector2(0, 0), manager.BannerPanel.sizeDelta);
            Assert.Equal(new Vector2(0, 0), manager.MainPanel.sizeDelta);
            Assert.False(controller.BannerShown);

            // With ads turned off, showing the banner must leave it hidden and zero-sized.
            AdsProfiler.AdsEnabled = false;
            manager.ToggleBanner(true);
            Assert.Equal(new Vector2(0, 0), manager.BannerPanel.sizeDelta);
            Assert.False(controller.BannerShown);
        }

        [Fact]
        public void TurningTheScreenReloadsAndResizesTheBanner()
        {
            var manager = Build(true);
            var banner = manager.BannerPanel.GetComponentInChildren<OfflineAdsBanner>();
            // A first FixedUpdate records the portrait orientation; the reload count is read after
            // it so only the turn is measured.
            manager.gameObject.SendMessage("FixedUpdate");
            var reloads = controller.BannerReloads;
            Assert.Equal(ScreenOrientation.Portrait, banner.Orientation);

            Screen.width = 1920;
            Screen.height = 1080;
            manager.gameObject.SendMessage("FixedUpdate");
            // The second FixedUpdate sees no new orientation, so the count must rise by exactly
            // one.
            manager.gameObject.SendMessage("FixedUpdate");

            Assert.Equal(reloads + 1, controller.BannerReloads);
            Assert.Equal(new Vector2(0, 3 * 33 / 0.5625f), manager.BannerPanel.sizeDelta);
            Assert.Equal(ScreenOrientation.LandscapeLeft, banner.Orientation);

            // A manager whose banner is hidden must not reload it when FixedUpdate runs.
            var hidden = Build(false);
            hidden.gameObject.SendMessage("FixedUpdate");
            Assert.Equal(reloads + 1, controller.BannerReloads);
        }

        [Fact]
        public void AdCallsReachTheControllerWhenThereIsOne()
        {
            var manager = Build(false);
            // With no controller every static call must do nothing, and no callback may run.
            AdsController.Instance = null;
            Assert.False(AdsManager.IsFullscreenReady());
            Assert.False(AdsManager.IsRewardReady());
            var answered = false;
            AdsManager.ShowFullscreenAd(result => answered = true);
            AdsManager.ShowRewardAd(result => answered = true);
            AdsManager.ShowFullscreenAd();
            AdsManager.DropFullscreenCountdown();
            AdsManager.UpdateBanner();
            AdsManager.ReloadBanner();
            AdsManager.PauseByAds(true);
            Assert.False(answered);

            AdsController.Instance = controller;
            controller.FullscreenLoaded = true;
            controller.RewardLoaded = true;
            Assert.True(AdsManager.IsFullscreenReady());
            Assert.True(AdsManager.IsRewardReady());
            var results = new AdsResult[2];
            AdsManager.ShowFullscreenAd(result => results[0] = result);
            AdsManager.ShowRewardAd(result => results[1] = result);
            Assert.Equal(new[] { AdsResult.Finished, AdsResult.Finished }, results);
            // The stub's Show clears each loaded flag, so the fullscreen ad just shown is gone and
            // the local show fails.
            Assert.Contains("ShowFullscreenAdLocal Callback result: Failed", Output(manager.ShowFullscreenAdLocal));
            AdsManager.ShowFullscreenAd();
            AdsManager.DropFullscreenCountdown();
            AdsManager.ReloadBanner();
            AdsManager.PauseByAds(true);
            AdsManager.BannerEnabled = true;
            AdsManager.UpdateBanner();

            Assert.True(controller.CountdownDropped);
            // One reload, not two: the reload requested while Instance was null never reached the
            // controller.
            Assert.Equal(1, controller.BannerReloads);
            Assert.True(controller.Paused);
            Assert.True(controller.BannerShown);
        }

        [Fact]
        public void ShowIntersCallsTheAndroidBridge()
        {
            Assert.Contains("showInterstitial(unit-1)", Output(() => AdsManager.showInters("unit-1")));
        }

        /// <summary>An AdsManager laid out as a scene holds it, its fields set before Awake runs.</summary>
        private static AdsManager Build(bool activeOnAwake)
        {
            var adsObject = new GameObject("AdsManager");
            // Inactive so AddComponent defers Awake; the fields are set and the banner placed
            // under BannerPanel before SetActive(true) wakes it.
            adsObject.SetActive(false);
            var manager = adsObject.AddComponent<AdsManager>();
            manager.ActiveOnAwake = activeOnAwake;
            manager.MainPanel = (RectTransform)new GameObject("MainPanel").transform;
            manager.BannerPanel = (RectTransform)new GameObject("BannerPanel").transform;
            new GameObject("OfflineAdsBanner").AddComponent<OfflineAdsBanner>().transform.SetParent(manager.BannerPanel);
            adsObject.SetActive(true);
            return manager;
        }

        /// <summary>
        /// Swaps Console.Out and restores it in finally, so a throwing action does not leave later
        /// tests writing into this buffer.
        /// </summary>
        private static string Output(Action action)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
