/*
 * The Unity-side host of the Furin sound domain: it creates the domain with this behaviour, whose
 * game object later receives the AudioSource components, and requests the run state on awake. Its
 * other lifecycle hooks are empty.
 */
using System.Collections;

namespace Wellano.Furin
{
    /// <summary>
    /// カプセル化された <see cref="Furin"/> 関連の UnityEngine 機能です.
    /// </summary>
    public class FurinBehaviour : SemiSingletonBehaviour<FurinBehaviour, Furin>
    {
        protected override Furin GenerateDomain()
        {
            return new Furin(this);
        }

        protected override void AwakeSemiSingleton()
        {
            domain.RequestNextState(() => new FurinStateRun());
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
    }
}
