using UnityEngine;

namespace Wellano.Mies
{
    /// <summary>
    /// <see cref="Curtain"/> の設定情報です.
    /// </summary>
    [CreateAssetMenu(fileName = CoreDef.FILE_NAME_CURTAIN_SETTINGS, menuName = CoreDef.MENU_NAME_CURTAIN_SETTINGS)]
    public class CurtainSettings : ScriptableObject
    {
        /// <summary> 既定のフェード時間 </summary>
        public float duration;
        /// <summary> フェードの進み方 </summary>
        public AnimationCurve curve;
        /// <summary> カーテンの色 </summary>
        public Color colorTransition;
        /// <summary> カーテンのマテリアル </summary>
        public Material materialTransition;
    }
}
