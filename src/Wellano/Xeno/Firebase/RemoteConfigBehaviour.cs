/*
 * Unity-side driver for the RemoteConfig domain. On awake it requests the Dev boot state, which
 * registers UConstructDev; on start it requests the Dev run state, which registers UGetValuesDev.
 * Warm-up does nothing.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Firebase {
    public class RemoteConfigBehaviour : SemiSingletonBehaviour<RemoteConfigBehaviour, RemoteConfig> {
        protected override RemoteConfig GenerateDomain() {
            return new RemoteConfig(this);
        }

        protected override void AwakeSemiSingleton() {
            domain.RequestNextState<RemoteConfigStateBootDev>(() => new RemoteConfigStateBootDev());
        }
        protected override IEnumerator WarmUpSemiSingleton() {
            yield break;
        }
        protected override void StartSemiSingleton() {
            domain.RequestNextState<RemoteConfigStateRunDev>(() => new RemoteConfigStateRunDev());
        }
        protected override void OnDestroySemiSingleton() {
        }
    }
}
