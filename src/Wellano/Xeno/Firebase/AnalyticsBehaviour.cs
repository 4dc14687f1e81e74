/*
 * Unity-side driver for the Analytics domain: it creates the domain, requests AnalyticsStateBoot
 * on awake and AnalyticsStateRun on start, and its warm-up coroutine ends at once.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Firebase {
    public class AnalyticsBehaviour : SemiSingletonBehaviour<AnalyticsBehaviour, Analytics> {
        protected override Analytics GenerateDomain() {
            return new Analytics(this);
        }

        protected override void AwakeSemiSingleton() {
            domain.RequestNextState<AnalyticsStateBoot>(() => new AnalyticsStateBoot());
        }
        protected override IEnumerator WarmUpSemiSingleton() {
            yield break;
        }
        protected override void StartSemiSingleton() {
            domain.RequestNextState<AnalyticsStateRun>(() => new AnalyticsStateRun());
        }
        protected override void OnDestroySemiSingleton() {
        }
    }

}
