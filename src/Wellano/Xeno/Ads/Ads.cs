/*
 * Holds the shared state of the ads domain: the AdsSettings handle filled during warm-up, and
 * three ad-network flags that all start false and are read elsewhere, for example by
 * AdsManagement.WaitReady.
 */
using UnityEngine;
using Wellano.Drive;

namespace Wellano.Xeno.Ads {
    public class Ads : SemiSingletonDomain<AdsBehaviour> {
        public ResourceHandler<AdsSettings> adsSettings;
        public bool canUseAdmobAds;
        public bool canUseAppLovinAds;
        public bool canUseIronSourceAds;

        public Ads(ISemiSingletonBehaviour behaviour) : base(behaviour) {
            canUseAdmobAds = false;
            canUseAppLovinAds = false;
            canUseIronSourceAds = false;
        }
    }
}
