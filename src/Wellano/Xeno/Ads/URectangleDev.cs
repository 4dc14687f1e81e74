namespace Wellano.Xeno.Ads {
    /// <summary>
    /// Stand-in for the ad network's rectangle: it shows and hides nothing real.
    /// </summary>
    public class URectangleDev : URectangle {
        public AdState AdStateCurrent { get; private set; }

        public void Show() {
            AdStateCurrent = AdState.Opened;
        }

        public void Hide() {
            AdStateCurrent = AdState.Closed;
        }
    }
}
