/*
 * Unity-side driver of the Ads domain. It creates the domain, requests AdsStateBoot in
 * AwakeSemiSingleton and AdsStateRun in StartSemiSingleton, and loads the ad settings during
 * warm-up.
 */
using System.Collections;
using UnityEngine;
using Wellano.Drive;

namespace Wellano.Xeno.Ads {
    public class AdsBehaviour : SemiSingletonBehaviour<AdsBehaviour, Ads> {
        protected override Ads GenerateDomain() {
            return new Ads(this);
        }

        protected override void AwakeSemiSingleton() {
            domain.RequestNextState<AdsStateBoot>(() => new AdsStateBoot());
        }
        protected override IEnumerator WarmUpSemiSingleton() {
            // The Drive domain must be ready first because its ULoad use case loads AdsSettings
            // from Resources; waiting on the returned handle means adsSettings is loaded by the
            // time warm-up ends.
            yield return Core.WaitReady<Wellano.Drive.Drive>();
            domain.adsSettings = Core.Get<Wellano.Drive.Drive>().Get<ULoad>().LoadFromResources<AdsSettings>(AdsDef.PATH_RESOURCES_ADS_SETTINGS);
            yield return domain.adsSettings.WaitReady();
        }
        protected override void StartSemiSingleton() {
            domain.RequestNextState<AdsStateRun>(() => new AdsStateRun());
        }
        protected override void OnDestroySemiSingleton() {
        }

        protected void OnApplicationPause(bool isPaused) {
        }
    }

}
