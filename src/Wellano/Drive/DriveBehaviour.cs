/*
 * The Unity-side host of the Drive domain: it creates the domain and, on awake, requests
 * DriveStateRun so the loading use case becomes available. The warm-up, start and destroy hooks do
 * nothing.
 */
using System.Collections;

namespace Wellano.Drive
{
    /// <summary>
    /// カプセル化された <see cref="Drive"/> 関連の UnityEngine 機能です.
    /// </summary>
    public class DriveBehaviour : SemiSingletonBehaviour<DriveBehaviour, Drive>
    {
        protected override Drive GenerateDomain()
        {
            return new Drive(this);
        }

        protected override void AwakeSemiSingleton()
        {
            domain.RequestNextState(() => new DriveStateRun());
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
