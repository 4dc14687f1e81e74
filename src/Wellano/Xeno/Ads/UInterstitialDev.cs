/*
 * Imitates an interstitial ad by its state alone: Load sets Ready, Show sets Opened and starts a
 * coroutine that sets Closed SHOW_TIME seconds later, and the Wait methods return WaitUntil
 * instructions to yield on.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Ads {
    /// <summary>
    /// Stand-in for the ad network's interstitial: it loads at once, opens on Show and closes
    /// itself after <see cref="SHOW_TIME"/> seconds.
    /// </summary>
    public class UInterstitialDev : UnitUseCase<Ads>, UInterstitial {
        public const float SHOW_TIME = 1f;

        public AdState AdStateCurrent { get; private set; }

        public void Create() {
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
            Core.StartCoroutine(() => CloseLater());
        }

        private IEnumerator CloseLater() {
            yield return new WaitForSeconds(SHOW_TIME);
            AdStateCurrent = AdState.Closed;
        }

        /// <summary>
        /// Ends on Ready or after waitTime seconds of unscaled time, so a call at 10 s with 5 s
        /// ends by 15 s even if Load never runs.
        /// </summary>
        public CustomYieldInstruction WaitReady(float waitTime = AdsDef.ADMOB_INTERSTITIAL_WAIT_TIME) {
            var endTime = Time.unscaledTime + waitTime;
            return new WaitUntil(() => AdStateCurrent == AdState.Ready || Time.unscaledTime >= endTime);
        }

        public CustomYieldInstruction WaitClosed() {
            // Has no time limit: only the coroutine started by Show sets Closed.
            return new WaitUntil(() => AdStateCurrent == AdState.Closed);
        }
    }
}
