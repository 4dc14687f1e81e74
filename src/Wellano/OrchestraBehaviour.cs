using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Wellano
{
    /// <summary>
    /// カプセル化された <see cref="Orchestra"/> 関連の UnityEngine 機能です.
    /// </summary>
    public class OrchestraBehaviour : SemiSingletonBehaviour<OrchestraBehaviour, Orchestra>
    {
        [Header("Conductor")]
        public Image imageSplash;

        [Header("System")]
        public Camera cameraScreen;
        public RectTransform rectTransformSystemRoot;
        public Canvas canvasSystemRoot;
        public CanvasScaler canvasScalerSystemRoot;
        public Image imageSystemTouchBlocker;
        public Mies.Curtain curtain;
        public WaitingFor waitingFor;

        [Header("Urgent")]
        public Transform transformUrgent;
        public Image imageUrgentTouchBlocker;

        /// <summary>
        /// <see cref="SemiSingletonBehaviour{TSemiSingletonBehaviour, TSemiSingletonDomain}"/> のインスタンスを生成します.
        /// </summary>
        protected override Orchestra GenerateDomain()
        {
            return new Orchestra(this);
        }

        /// <summary>
        /// <see cref="Orchestra"/> が構築された直後に実行される Awake 相当の処理です.
        /// </summary>
        protected override void AwakeSemiSingleton()
        {
            domain.RequestNextState(() => new OrchestraStateBoot());
        }

        /// <summary>
        /// <see cref="Orchestra"/> が構築された直後の最初の Start 処理の前に実行される処理です.
        /// </summary>
        protected override System.Collections.IEnumerator WarmUpSemiSingleton()
        {
            yield break;
        }

        /// <summary>
        /// <see cref="Orchestra"/> が構築された直後に実行される Start 相当の処理です.
        /// </summary>
        protected override void StartSemiSingleton()
        {
            domain.RequestNextState(() => new OrchestraStateRun());
        }

        /// <summary>
        /// <see langword="SemiSingletonBehaviourManager"/> インスタンスが破棄された際に呼び出される処理です.
        /// </summary>
        /// <remarks>
        /// シーンの変更によってインスタンスが破棄された場合や,
        /// <see cref="Object.Destroy(Object)"/> メソッドをはじめとする Unity の標準処理、
        /// または、コンポーネントが属するゲームオブジェクトやコンポーネント自身が破棄されても呼び出されます.
        /// </remarks>
        protected override void OnDestroySemiSingleton()
        {
            // no nothing.
        }

        /// <summary>
        /// <see cref="UUpdate.Update"/> メソッドを呼び出します.
        /// </summary>
        protected void Update()
        {
            if (domain.Has<UUpdate>())
            {
                domain.Get<UUpdate>().Update();
            }
        }
    }
}
