namespace Wellano.Xeno.Ads {
    /// <summary>
    /// Stand-in for the ad network's banner: it loads at once and shows and hides nothing real.
    /// </summary>
    public class UBannerDev : UnitUseCase<Ads>, UBanner {
        public AdState AdStateCurrent { get; private set; }

        public void Create(AdBannerPosition position) {
            AdStateCurrent = AdState.None;
        }

        public void Destroy() {
            AdStateCurrent = AdState.None;
        }

        public void Load() {
            AdStateCurrent = AdState.Ready;
        }

        public void Show() {
            AdStateCurrent = AdState.Opened;
        }

        public void Hide() {
            AdStateCurrent = AdState.Closed;
        }
    }
}
