/*
 * Queues a composition change to run after the current load. A coroutine waits until the
 * conductor's load state reaches Loaded and then issues the request with the default fade time.
 */
using System.Collections;

namespace Wellano
{
    /// <summary>
    /// <see cref="UConductor.RequestChangeComposition(string)"/> をセカンダリリクエストとして実行するユースケースです.
    /// </summary>
    public class URequestSecondComposition : UnitUseCase<IUnitDomain>
    {
        /// <summary>
        /// <see cref="UConductor.RequestChangeComposition(string)"/> をセカンダリリクエストとして実行します.
        /// </summary>
        /// <param name="compositionName"><see cref="UConductor.RequestChangeComposition(string)"/> に渡される引数.</param>
        public void Invoke(string compositionName)
        {
            Core.StartCoroutine(() => InvokeInternal(compositionName));
        }

        private IEnumerator InvokeInternal(string compositionName)
        {
            // The conductor is reached through Core rather than through this use case's domain,
            // whose type here is only IUnitDomain.
            yield return Core.Get<Orchestra>().Get<UConductor>().WaitLoadingComposition();
            Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition(compositionName);
        }
    }
}
