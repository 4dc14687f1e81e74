/*
 * Switches the application between compositions, each of which is a list of scene paths. A request
 * is accepted only in the Ready state. It then sets the state to Accept, looks up the target by
 * name, and starts a coroutine. The coroutine blocks touches, fades the curtain in, swaps the
 * scenes, waits for every scene's piece to be ready, fades out, and returns the state to Ready.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Wellano
{
    /// <summary>
    /// <see cref="Composition"/> を扱うユースケースです.
    /// </summary>
    public class UConductor : UnitUseCase<Orchestra>
    {
        /// <summary>
        /// 指定された名称の <see cref="Composition"/> への変更をリクエストします.
        /// </summary>
        /// <param name="compositionName">遷移先のカンプ名.</param>
        /// <remarks>
        /// 既定値のフェードタイムを利用したカーテン演出が行われます.
        /// </remarks>
        public void RequestChangeComposition(string compositionName)
        {
            // Uses the curtain duration from the orchestra settings, so the settings must already
            // be loaded.
            RequestChangeComposition(compositionName, domain.orchestraSettings.curtainSettings.duration);
        }

        /// <summary>
        /// 指定された名称の <see cref="Composition"/> への変更をリクエストします.
        /// </summary>
        /// <param name="compositionName">遷移先のカンプ名.</param>
        /// <param name="fadeTime">フェードにかける時間です.</param>
        /// <remarks>
        /// 指定された時間を利用したカーテン演出が行われます.
        /// <see langword="0"/> 秒に設定するとカーテン演出は行われません.
        /// </remarks>
        public void RequestChangeComposition(string compositionName, float fadeTime)
        {
            // Only one change can run at a time. Any state other than Ready makes a new request
            // throw, including Loaded while the curtain is still fading out.
            if (domain.loadingCompositionState != LoadingCompositionState.Ready)
            {
                throw new InvalidOperationException($"[{domain.nextComposition}] をロード中に [{compositionName}] のロードをリクエストしています.");
            }

            SetNextComposition(compositionName);
            Core.StartCoroutine(() => Change(fadeTime));
        }

        /// <summary>
        /// 次のカンプを設定します.
        /// </summary>
        /// <param name="compositionName">設定するカンプ名.</param>
        public void SetNextComposition(string compositionName)
        {
            domain.loadingCompositionState = LoadingCompositionState.Accept;
            // An unknown name makes the dictionary lookup throw KeyNotFoundException.
            domain.nextComposition = domain.compositionDict[compositionName];
        }

        /// <summary>
        /// 構成要素の変更を表す遅延実行プロセスです.
        /// </summary>
        /// <param name="fadeTime">フェードにかける時間.</param>
        private IEnumerator Change(float fadeTime)
        {
            OrchestraBehaviour behaviour = domain.Behaviour;

            // タッチブロッカを有効にします.
            domain.Get<UTouchBlocker>().Enable();

            // Loading runs while the curtain is fully in, which hides the scene swap. The touch
            // blocker stays on across all three steps.
            yield return behaviour.curtain.FadeIn(fadeTime);
            yield return Loading();
            yield return behaviour.curtain.FadeOut(fadeTime);

            // タッチブロッカを無効にします.
            domain.Get<UTouchBlocker>().Disable();

            // Resetting to Ready as the very last step is what allows the next request to be
            // accepted.
            domain.nextComposition = null;
            domain.loadingCompositionState = LoadingCompositionState.Ready;
        }

        /// <summary>
        /// <see cref="Composition"/> の読み込みを行います.
        /// </summary>
        public IEnumerator Loading()
        {
            domain.loadingCompositionState = LoadingCompositionState.Loading;

            // 前 Composition のアンロードが行われていなければ
            if (domain.currentComposition != null)
            {
                // 前 Composition をアンロードします.
                for (int i = 0; i < domain.currentComposition.scenePaths.Length; i++)
                {
                    // Each scene is unloaded by its path, and each async operation finishes before
                    // the next one starts.
                    yield return SceneManager.UnloadSceneAsync(domain.currentComposition.scenePaths[i]);
                }
            }

            // アンロードの完了を保証するために 1 フレーム待機します.
            yield return null;

            // Composition を更新します.
            domain.previousComposition = domain.currentComposition;
            // currentComposition is replaced only after the old scenes are gone.
            // previousComposition keeps the composition just unloaded.
            domain.currentComposition = domain.nextComposition;
            // Composition があらかじめ保持しているシーンの配列を用いてシーンをロードします.
            for (int i = 0; i < domain.currentComposition.scenePaths.Length; i++)
            {
                // Additive mode adds each scene without closing scenes that are already open.
                yield return SceneManager.LoadSceneAsync(domain.currentComposition.scenePaths[i], LoadSceneMode.Additive);
            }

            // 全てのシーンのロードが完了するまでブロックします.
            for (int i = 0; i < domain.currentComposition.scenePaths.Length; i++)
            {
                // The first root GameObject of each scene must carry an IPieceBehaviour. The
                // scenes are awaited one after another until each one reports Ready.
                IPieceBehaviour piece = SceneManager.GetSceneByPath(domain.currentComposition.scenePaths[i]).GetRootGameObjects()[0].GetComponent<IPieceBehaviour>();
                yield return new WaitUntil(() => piece.FulfillBehaviourState(BehaviourState.Ready));
            }

            // 全てのシーンの BehaviourState を Ready に変更します.
            for (int i = 0; i < domain.currentComposition.scenePaths.Length; i++)
            {
                IPieceBehaviour piece = SceneManager.GetSceneByPath(domain.currentComposition.scenePaths[i]).GetRootGameObjects()[0].GetComponent<IPieceBehaviour>();
                // Ready is called only after every piece is ready, so no piece starts while the
                // others are still loading.
                piece.Ready();
            }

            // Loaded is the state that OrchestraStateRun and WaitLoadingComposition wait for.
            domain.loadingCompositionState = LoadingCompositionState.Loaded;
        }

        /// <summary>
        /// Composition のロードが完了するまで待機する <see cref="CustomYieldInstruction"/> を返します.
        /// </summary>
        public CustomYieldInstruction WaitLoadingComposition()
        {
            // The >= comparison relies on the enum order placing the states after loading at or
            // after Loaded.
            return new WaitUntil(() => domain.loadingCompositionState >= LoadingCompositionState.Loaded);
        }
    }
}
