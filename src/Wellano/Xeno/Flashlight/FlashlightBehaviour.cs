/*
 * Unity-side driver for the Flashlight domain: it requests boot on awake and run on start, and
 * turns the light off while the app is unfocused.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Flashlight {
    public class FlashlightBehaviour : SemiSingletonBehaviour<FlashlightBehaviour, Flashlight> {
        protected override Flashlight GenerateDomain() {
            return new Flashlight(this);
        }
        protected override void AwakeSemiSingleton() {
            domain.RequestNextState<FlashlightStateBoot>(() => new FlashlightStateBoot());
        }
        protected override IEnumerator WarmUpSemiSingleton() {
            yield break;
        }
        protected override void StartSemiSingleton() {
            domain.RequestNextState<FlashlightStateRun>(() => new FlashlightStateRun());
        }
        protected override void OnDestroySemiSingleton() {
        }

        /// <summary>
        /// On focus loss, the current state is cached and the light is turned off; on regaining
        /// focus, it is turned back on only if it was on before. The use cases used here are added
        /// by FlashlightStateRun, so this handler depends on the run state. With the UCanUse shown,
        /// which returns false, the handler returns immediately.
        /// </summary>
        public void OnApplicationFocus(bool focus) {
            if (!domain.Get<UCanUse>().CanUse()) {
                return;
            }
            if (focus) {
                if (domain.cachedFlashlightState) {
                    domain.Get<USwitch>().TurnOn();
                }
            } else {
                domain.cachedFlashlightState = domain.Get<UGetState>().GetState();
                domain.Get<USwitch>().TurnOff();
            }
        }
    }
}
