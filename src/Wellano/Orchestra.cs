using System.Collections.Generic;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// 複数の <see cref="Composition"/> を操り 1 つのアプリケーションを実行するオブジェクトです.
    /// </summary>
    /// <remarks>
    /// <see cref="Orchestra"/> は入力の改ざんや無効化を行いません.
    /// </remarks>
    public class Orchestra :
        SemiSingletonDomain<OrchestraBehaviour>
    {
        /// <summary>
        /// この <see cref="Orchestra"/> 定義を表すアセットです.
        /// </summary>
        public OrchestraSettings orchestraSettings;

        /// <summary>
        /// 管理する全ての <see cref="Composition"/> の定義です.
        /// </summary>
        public Dictionary<string, Composition> compositionDict;

        /// <summary>
        /// 遷移先の <see cref="Composition"/> です.
        /// </summary>
        public Composition nextComposition;

        /// <summary>
        /// 現在の <see cref="Composition"/> です.
        /// </summary>
        public Composition currentComposition;

        /// <summary>
        /// 遷移元の <see cref="Composition"/> です.
        /// </summary>
        public Composition previousComposition;

        /// <summary>
        /// <see cref="Composition"/> のロード状態です.
        /// </summary>
        public LoadingCompositionState loadingCompositionState;

        /// <summary>
        /// 端末の向きが縦画面である場合は <see langword="true"/>,
        /// そうでない場合は <see langword="false"/> を返します.
        /// </summary>
        public bool isPortrait;

        /// <summary>
        /// 解像度の分類を表します.
        /// </summary>
        public ResolutionCategory resolutionCategory;

        /// <summary>
        /// 端末の画面の縦横比を表します.
        /// </summary>
        /// <remarks>
        /// この <see cref="Orchestra"/> が管理する <see cref="Composition"/> は
        /// この値をもとにデバイスの縦横比と参照解像度の縦横比の差異を調整できます.
        /// </remarks>
        public double screenRatio;

        /// <summary>
        /// この <see cref="Orchestra"/> が実行する <see cref="Composition"/> をアスペクト比に合わせて縮小するイベントです.
        /// </summary>
        public PriorityEvent<AdjustScreenEventArgs> priorityEventAdjustScreen;

        /// <summary>
        /// 最後に確認した端末画面の姿勢.
        /// </summary>
        public ScreenOrientation previousOrientation;

        /// <summary>
        /// 現在の <see cref="ScreenOrientation"/> に対応した 参照解像度.
        /// </summary>
        public Vector2 referenceResolutionCurrent;

        /// <summary>
        /// <see cref="ScreenOrientation.Portrait"/> における実際の解像度.
        /// </summary>
        public Vector2 actualResolutionPortrait;

        /// <summary>
        /// <see cref="ScreenOrientation.LandscapeLeft"/> における実際の解像度.
        /// </summary>
        public Vector2 actualResolutionLandscape;

        /// <summary>
        /// 今現在の <see cref="ScreenOrientation"/> における実際の解像度.
        /// </summary>
        public Vector2 actualResolutionCurrent;

        /// <summary>
        /// <see cref="Orchestra"/> のインスタンスを初期化します.
        /// </summary>
        /// <param name="behaviour"><see cref="Orchestra"/> と関連付けられた <see cref="OrchestraBehaviour"/> です.</param>
        public Orchestra(ISemiSingletonBehaviour behaviour) : base(behaviour)
        {
            orchestraSettings = null;
            compositionDict = new Dictionary<string, Composition>();
            nextComposition = null;
            currentComposition = null;
            previousComposition = null;
            loadingCompositionState = LoadingCompositionState.Ready;
            priorityEventAdjustScreen = new PriorityEvent<AdjustScreenEventArgs>();
            previousOrientation = (ScreenOrientation)int.MaxValue;
        }
    }
}
