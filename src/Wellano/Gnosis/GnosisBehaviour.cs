/*
 * The Unity-side host of the Gnosis domain: it creates the domain and requests the run state on
 * awake. On each frame it hands touch reading to the joystick recognizer when that recognizer is
 * present.
 */
using System.Collections;

namespace Wellano.Gnosis
{
    /// <summary>
    /// カプセル化された <see cref="Gnosis"/> 関連の UnityEngine 機能です.
    /// </summary>
    public class GnosisBehaviour : SemiSingletonBehaviour<GnosisBehaviour, Gnosis>
    {
        protected override Gnosis GenerateDomain()
        {
            return new Gnosis(this);
        }

        protected override void AwakeSemiSingleton()
        {
            domain.RequestNextState(() => new GnosisStateRun());
        }

        protected override IEnumerator WarmUpSemiSingleton()
        {
            yield break;
        }

        protected override void StartSemiSingleton()
        {
        }

        protected override void OnDestroySemiSingleton()
        {
        }

        /// <summary>
        /// 毎フレームのタッチを読み取ります.
        /// </summary>
        protected void Update()
        {
            // GnosisStateRun adds the recognizer on Enter and removes it on Exit; this check keeps
            // Update from calling it outside that span.
            if (domain.Has<URecognizeJoystick>())
            {
                domain.Get<URecognizeJoystick>().Recognize();
            }
        }
    }
}
