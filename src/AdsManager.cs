/*
 * Lays out a banner strip beside the main content panel and forwards ad requests to
 * AdsController.Instance; each static forwarder does nothing, or returns false, when no controller
 * exists. Awake records the instance, reads a flag from an Android plugin class, initializes or
 * activates Facebook, derives a DPI ratio and applies the starting banner state. While the banner
 * is on, FixedUpdate watches the screen aspect, and when it flips it reloads and resizes the
 * banner. Banner height is picked from the available height in dp and applied to both panels in
 * opposite directions.
 */
using UnityEngine;
using UITemplate;

public class AdsManager : MonoBehaviour
{
  public static bool BannerEnabled = true;
  public static AdsManager CurrentInstance;
  public RectTransform BannerPanel;
  public RectTransform MainPanel;
  public bool ActiveOnAwake;
  private ScreenOrientation currentOrientation;

  /// <summary>
  /// Stays true until Awake overwrites it with the plugin's answer.
  /// </summary>
  private static bool invincible = true;

  public void ToggleBanner(bool showBanner)
  {
    // The banner shows only when ads are enabled globally and the caller asks for it; otherwise
    // both panels return to zero delta.
    BannerEnabled = AdsProfiler.AdsEnabled && showBanner;

    if (BannerEnabled)
    {
      UpdateBannerSize();
    }
    else
    {
      SetBannerSize(0);
    }

    UpdateBanner();
  }

  public void ShowFullscreenAdLocal()
  {
    ShowFullscreenAd(result =>
    {
      UITemplate.Debug.LogFormat("ShowFullscreenAdLocal Callback result: {0}", result);
    });
  }

  public static bool IsFullscreenReady()
  {
    if (AdsController.Instance == null)
    {
      return false;
    }

    return AdsController.Instance.IsFullscreenReady();
  }
  
  public static bool IsRewardReady()
  {
    if (AdsController.Instance == null)
    {
      return false;
    }

    return AdsController.Instance.IsRewardReady();
  }

  public static void ShowRewardAd(System.Action<AdsResult> callback)
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.ShowRewardAd(callback);
  }

  public static void ShowFullscreenAd(System.Action<AdsResult> callback)
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.ShowFullscreenAd(callback);
  }

  public static void ShowFullscreenAd()
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.ShowFullscreenAd(null);
  }

  public static void DropFullscreenCountdown()
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.DropFullscreenCountdown();
  }

  public static void UpdateBanner()
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.ToggleBanner(BannerEnabled);
  }

  public static void ReloadBanner()
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.ReloadBanner();
  }

  public static void PauseByAds(bool pause)
  {
    if (AdsController.Instance == null)
    {
      return;
    }

    AdsController.Instance.PauseByAds(pause);
  }

  /// <summary>
  /// Pixels per dp, with 160 DPI counting as one; it keeps 1 when Screen.dpi reports 0, which
  /// avoids dividing by zero in UpdateBannerSize.
  /// </summary>
  private float dpxRatio = 1.0f;

  private void Awake()
  {
    CurrentInstance = this;
    var pluginClass = new AndroidJavaClass("com.crazy.stickman.Ads");
    invincible = pluginClass.CallStatic<bool>("isInvincible");
    
    if (!Facebook.Unity.FB.IsInitialized) {
     
      Facebook.Unity.FB.Init(OnInitComplete, OnHideUnity);
    } else {
      Facebook.Unity.FB.ActivateApp();
    }
    if (Screen.dpi != 0)
    {
      // For example, 480 DPI gives 3.
      dpxRatio = (Screen.dpi / 160.0f);
    }
    
    BannerEnabled = AdsProfiler.AdsEnabled && ActiveOnAwake;
    ToggleBanner(BannerEnabled);
  }

  private void FixedUpdate()
  {
    if (!BannerEnabled)
    {
      return;
    }

    // A square screen matches neither branch, so the recorded orientation stays as it was.
    if (currentOrientation != ScreenOrientation.LandscapeLeft && Screen.width > Screen.height)
    {
      ChangeOrientation(ScreenOrientation.LandscapeLeft);
    }
    else if (currentOrientation != ScreenOrientation.Portrait && Screen.width < Screen.height)
    {
      ChangeOrientation(ScreenOrientation.Portrait);
    }
  }

  private void ChangeOrientation(ScreenOrientation orientation)
  {
    ReloadBanner();
    // This is set before UpdateBannerSize because SetBannerSize passes currentOrientation on to
    // any offline banner.
    currentOrientation = orientation;
    UpdateBannerSize();
  }

  private void UpdateBannerSize()
  {
    var dpAvailableY = Screen.height / dpxRatio;
      
    float optimalSize;
    // For example, 1920 px at a ratio of 3 is 640 dp, which falls in the middle band and gives 50.
    if (dpAvailableY > 720)
      optimalSize = 90;
    else if (dpAvailableY > 400)
      optimalSize = 50;
    else
      optimalSize = 33;
    SetBannerSize(ScreenUtils.DpxRatio() * optimalSize / ScreenUtils.ScaleRatio());
  }

  private void SetBannerSize(float size)
  {
    // Opposite height deltas make the main panel give up exactly the height the banner takes.
    MainPanel.sizeDelta  = new Vector2(0, -size);
    BannerPanel.sizeDelta = new Vector2(0, size);
    var offlineBanner = BannerPanel.GetComponentInChildren<OfflineAdsBanner>();
    
    if (offlineBanner != null)
    {
      offlineBanner.SetOrientation(currentOrientation);
    }
  }

  private void OnInitComplete()
  {
  }

  private void OnHideUnity(bool isGameShown)
  {
    UnityEngine.Debug.Log("OnHideUnity");
  }

  public static void showInters(string unit)
  {
    using var pluginClass = new AndroidJavaClass("com.crazy.stickman.Ads");
    pluginClass.CallStatic("showInterstitial", unit);
  }

  /// <summary>
  /// Returns the flag read in Awake, or true if Awake has not run yet.
  /// </summary>
  public static bool IsInvincible()
  {
    return invincible;
  }
}
