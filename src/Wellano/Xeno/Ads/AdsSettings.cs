/*
 * ScriptableObject asset, creatable from the editor's Create menu, that stores the Admob, AppLovin
 * and IronSource app IDs and keys. It also holds, for each ad format, an AdMedia value and the
 * per-platform unit IDs. The getters below return the Android fields.
 */
using UnityEngine;

namespace Wellano.Xeno.Ads {
    [CreateAssetMenu(fileName = AdsDef.FILE_NAME_ADS_SETTINGS, menuName = AdsDef.MENU_NAME_ADS_SETTINGS)]
    public class AdsSettings : ScriptableObject {
        [Header("Admob")]
        public string androidAdmobAppId;
        public string iOSAdmobAppId;
        [Header("AppLovin")]
        public string appLovinSdkKey;
        [Header("IronSource")]
        public GameObject prefabIronSourceEvents;
        public string androidIronSourceAppKey;
        public string iOSIronSourceAppKey;

        /// <summary>
        /// Each Separator block covers one ad format: an AdMedia value for that format, followed by
        /// a Header group of unit IDs for each network.
        /// </summary>
        [Separator("Banner")]
        public AdMedia adMediaBanner;
        [Header("Admob")]
        public string androidBannerUnitId;
        public string iOSBannerUnitId;
        [Header("AppLovin")]
        public string androidBannerAppLovinUnitId;
        public string iOSBannerAppLovinUnitId;

        /// <summary>
        /// The Rectangle block has only Admob IDs, which is why GetAppLovinUnitId throws for
        /// AdType.Rectangle.
        /// </summary>
        [Separator("Rectangle")]
        public AdMedia adMediaRectangle;
        [Header("Admob")]
        public string androidRectangleUnitId;
        public string iOSRectangleUnitId;

        [Separator("Interstitial")]
        public AdMedia adMediaInterstitial;
        [Header("Admob")]
        public string androidInterstitialUnitId;
        public string iOSInterstitialUnitId;
        [Header("AppLovin")]
        public string androidInterstitialAppLovinUnitId;
        public string iOSInterstitialAppLovinUnitId;

        [Separator("RewardBasedVideo")]
        public AdMedia adMediaRewardBasedVideo;
        [Header("Admob")]
        public string androidRewardBasedVideoUnitId;
        public string iOSRewardBasedVideoUnitId;
        [Header("AppLovin")]
        public string androidRewardBasedVideoAppLovinUnitId;
        public string iOSRewardBasedVideoAppLovinUnitId;

        public string GetAdmobAppId() {
            return androidAdmobAppId;
        }

        public string GetIronSourceAppId() {
            return androidIronSourceAppKey;
        }

        /// <summary>
        /// Maps an AdType to its Admob unit ID field; for example, AdType.Interstitial returns
        /// androidInterstitialUnitId. Any AdType value without a case falls through to
        /// string.Empty.
        /// </summary>
        public string GetAdmobUnitId(AdType adType) {
            switch (adType) {
                case AdType.Banner:
                    return androidBannerUnitId;
                case AdType.Rectangle:
                    return androidRectangleUnitId;
                case AdType.Interstitial:
                    return androidInterstitialUnitId;
                case AdType.RewardBasedVideo:
                    return androidRewardBasedVideoUnitId;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same mapping for AppLovin, except that AdType.Rectangle has no AppLovin field
        /// and throws InvalidOperationException with AdsDef.ERROR_UNSUPPORTED_PLATFORM. Values
        /// without a case return string.Empty.
        /// </summary>
        public string GetAppLovinUnitId(AdType adType) {
            switch (adType) {
                case AdType.Banner:
                    return androidBannerAppLovinUnitId;
                case AdType.Rectangle:
                    throw new System.InvalidOperationException(AdsDef.ERROR_UNSUPPORTED_PLATFORM);
                case AdType.Interstitial:
                    return androidInterstitialAppLovinUnitId;
                case AdType.RewardBasedVideo:
                    return androidRewardBasedVideoAppLovinUnitId;
            }
            return string.Empty;
        }
    }
}
