/*
 * On Enter, registers UBannerDev and UInterstitialDev as the domain's UBanner and UInterstitial,
 * creates both with the banner at the bottom, and sets canUseAppLovinAds; Exit removes both again.
 */
namespace Wellano.Xeno.Ads {
    public class AdsStateRun : UnitState<Ads> {
        public override void Enter() {
            domain.Add<UBanner>(() => new UBannerDev());
            domain.Add<UInterstitial>(() => new UInterstitialDev());
            domain.Get<UBanner>().Create(AdBannerPosition.Bottom);
            domain.Get<UInterstitial>().Create();
            domain.canUseAppLovinAds = true;
        }

        public override void Exit() {
            domain.Remove<UBanner>();
            domain.Remove<UInterstitial>();
        }
    }
}
