/*
 * Add-on that shows one interstitial with touches blocked and reports completion through a
 * callback. Show starts the coroutine and keeps its handle. If Exit stops a coroutine that is
 * still running, it first disables the touch blocker, because the coroutine's own Disable step
 * would then never run.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Ads {
    public class SafetyInterstitial : IAddOn {
        private CoroutineEx coroutine;

        public void Enter() {
            coroutine = null;
        }

        public void Exit() {
            if (coroutine?.GetState() == CoroutineState.Running) {
                Core.Get<Orchestra>().Get<UTouchBlocker>().Disable();
            }
            coroutine?.Stop();
        }

        public void Show(System.Action onComplete) {
            coroutine = Core.StartCoroutine(() => ShowInternal(onComplete));
        }

        private IEnumerator ShowInternal(System.Action onComplete) {
            Core.Get<Orchestra>().Get<UTouchBlocker>().Enable();
            {
                var interstitial = Core.Get<Ads>().Get<UInterstitial>();
                interstitial.Show();
                yield return interstitial.WaitClosed();
                interstitial.Load();
            }
            // The callback runs before touches are unblocked.
            onComplete.SafeInvoke();
            Core.Get<Orchestra>().Get<UTouchBlocker>().Disable();
        }
    }
}
