/*
 * Unity-side driver for the Screenshot domain: it requests ScreenshotStateBoot on awake and
 * ScreenshotStateRun, which registers both capture use cases, on start. Warm-up does nothing.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Screenshot {
    public class ScreenshotBehaviour : SemiSingletonBehaviour<ScreenshotBehaviour, Screenshot> {
        protected override Screenshot GenerateDomain() {
            return new Screenshot(this);
        }

        protected override void AwakeSemiSingleton() {
            domain.RequestNextState<ScreenshotStateBoot>(() => new ScreenshotStateBoot());
        }
        protected override IEnumerator WarmUpSemiSingleton() {
            yield break;
        }
        protected override void StartSemiSingleton() {
            domain.RequestNextState<ScreenshotStateRun>(() => new ScreenshotStateRun());
        }
        protected override void OnDestroySemiSingleton() {
        }
    }
}
