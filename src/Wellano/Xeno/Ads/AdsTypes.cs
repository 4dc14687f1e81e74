/*
 * Ad integration types: banner positions, ad networks, ad and load states, ad formats, settings
 * file names and paths, and use case contracts for banner, interstitial and rewarded video. The
 * interstitial and rewarded contracts return yield instructions that wait for the ad to become
 * ready, 3 seconds by default, and for it to close.
 */
using UnityEngine;


namespace Wellano.Xeno.Ads
{
  public enum AdBannerPosition
  {
    Top,
    Center,
    Bottom,
  }


  public enum AdMedia
  {
    None,
    Admob,
    AppLovin,
    IronSource,
  }


  public enum AdState
  {
    None,
    Loading,
    Ready,
    Failed,
    Opened,
    Looking,
    Closed,
  }


  public enum AdType
  {
    Banner,
    Rectangle,
    Interstitial,
    RewardBasedVideo,
  }


  public static class AdsDef
  {
    /// <summary>
    /// Names of the release and debug settings assets; the PATH constants prefix them with the
    /// Settings folder for Resources loading.
    /// </summary>
    public const string FILE_NAME_ADS_SETTINGS = "AdsSettings";
    public const string FILE_NAME_ADS_DEBUG_SETTINGS = "AdsSettingsDebug";
    public const string PATH_RESOURCES_ADS_SETTINGS = "Settings/AdsSettings";
    public const string PATH_RESOURCES_ADS_DEBUG_SETTINGS = "Settings/AdsSettingsDebug";
    public const string MENU_NAME_ADS_SETTINGS = "Wellano Framework/Settings/AdsSettings";
    /// <summary>
    /// Keys for counting clicks on interstitial and rewarded video ads.
    /// </summary>
    public const string KEY_NUM_CLICK_INTERSTITIAL = "num_click_interstitial";
    public const string KEY_NUM_CLICK_REWARD_BASED_VIDEO = "num_click_reward_based_video";
    public const float ADMOB_INTERSTITIAL_WAIT_TIME = 3f;
    public const float ADMOB_REWARD_BASED_VIDEO_WAIT_TIME = 3f;
    /// <summary>
    /// Error texts for toggling visibility with no banner, and for an unsupported platform.
    /// </summary>
    public const string ERROR_SET_VISIBLE_WITHOUT_BANNER = "Banner が存在しない状態で表示非表示を変更しようとしました.";
    public const string ERROR_UNSUPPORTED_PLATFORM = "サポートしてないプラットフォームで Ads を使用しています";
  }


  public enum LoadingState
  {
    None,
    Loading,
    Loaded,
    Failed,
  }


  public interface UBanner : IUnitUseCase
  {
    AdState AdStateCurrent { get; }

    void Create(AdBannerPosition position);
    void Destroy();
    void Load();
    void Show();
    void Hide();
  }


  public interface UInterstitial : IUnitUseCase
  {
    AdState AdStateCurrent { get; }

    void Create();
    void Destroy();
    void Load();
    void Show();
    CustomYieldInstruction WaitReady(float waitTime = AdsDef.ADMOB_INTERSTITIAL_WAIT_TIME);
    CustomYieldInstruction WaitClosed();
  }


  public interface URewardBasedVideo : IUnitUseCase
  {
    AdState AdStateCurrent { get; }

    bool IsRewarded { get; }

    void Create();
    void Load();
    void Show();
    CustomYieldInstruction WaitReady(float waitTime = AdsDef.ADMOB_REWARD_BASED_VIDEO_WAIT_TIME);
    CustomYieldInstruction WaitClosed();
  }
}
