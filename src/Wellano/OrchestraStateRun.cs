/*
 * Running state of the orchestra. On entry it registers the run-time use cases, installs
 * UUpdateInRun as the per-frame update, and starts loading the first composition in a coroutine.
 * On exit only the update use case is removed.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Orchestra"/> が <see cref="Composition"/> を実行している状態を表します.
    /// </summary>
    public class OrchestraStateRun : UnitState<Orchestra>
    {
        /// <inheritdoc/>
        public override void Enter()
        {
            domain.Add(() => new UConductor());
            domain.Add(() => new UObserveOrientation());
            domain.Add(() => new UManageScreen());
            domain.Add(() => new UTouchBlocker());
            domain.Add(() => new UManageDialog());
            // It is registered under the UUpdate key so that OrchestraBehaviour.Update finds it
            // and calls it each frame.
            domain.Add<UUpdate>(() => new UUpdateInRun());
            Core.StartCoroutine(() => LoadFirstComposition());
        }

        /// <inheritdoc/>
        public override void Exit()
        {
            domain.Remove<UUpdate>();
        }

        private IEnumerator LoadFirstComposition()
        {
            domain.Get<UConductor>().RequestChangeComposition(CoreDef.FIRST_COMPOSITION_NAME, 0);
            // The splash image is destroyed only once the load state reaches Loaded, so it stays
            // on screen until the first composition is in place.
            yield return new WaitUntil(() => domain.loadingCompositionState == LoadingCompositionState.Loaded);
            Object.Destroy(domain.Behaviour.imageSplash);
        }
    }
}
