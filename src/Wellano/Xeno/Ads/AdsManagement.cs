/*
 * Add-on that shows interstitial ads only on some calls and can wait for ads to become available.
 * ShowInterstitial counts calls, and every third call starts a coroutine. The coroutine blocks
 * touches, shows the Ads domain's interstitial, waits for it to close, loads the next one and then
 * unblocks touches.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Ads {
    public class AdsManagement : IAddOn {
        private const int INTERSTITIAL_INTERVAL = 3;
        private int interstitialCount;

        public void Enter() {
        }

        public void Exit() {
        }

        /// <summary>
        /// Example: the first and second calls only raise the count to 1 and 2; the third call
        /// reaches 3, starts the show and resets the count to 0.
        /// </summary>
        public void ShowInterstitial() {
            interstitialCount++;
            if (interstitialCount >= INTERSTITIAL_INTERVAL) {
                Core.StartCoroutine(() => ShowInterstitialInternal());
                interstitialCount = 0;
            }
        }

        private IEnumerator ShowInterstitialInternal() {
            Core.Get<Orchestra>().Get<UTouchBlocker>().Enable();
            {
                var interstitial = Core.Get<Ads>().Get<UInterstitial>();
                interstitial.Show();
                yield return interstitial.WaitClosed();
                interstitial.Load();
            }
            Core.Get<Orchestra>().Get<UTouchBlocker>().Disable();
        }

        public IEnumerator WaitReady() {
            // Checks every frame until the AppLovin flag is true, then yields one more frame.
            yield return new WaitUntil(() => Core.Get<Ads>().canUseAppLovinAds);
            yield return null;
        }
    }
}
