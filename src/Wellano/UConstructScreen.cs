/*
 * Takes the actual resolution from the size of the system root RectTransform and stores it for
 * both orientations by swapping width and height. It then records the height-to-width ratio and
 * classifies the screen by that ratio.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// Composition の表示に使用する Screen を構築するユースケースです.
    /// </summary>
    public class UConstructScreen : UnitUseCase<Orchestra>
    {
        /// <summary>
        /// アスペクト比ベースの解像度を求めます.
        /// </summary>
        internal void SetActualResolution()
        {
            Vector2 size = domain.Behaviour.rectTransformSystemRoot.sizeDelta;

            // Orientations outside these cases leave the stored resolutions and ratio unchanged,
            // but classification still runs.
            switch (Screen.orientation)
            {
                case ScreenOrientation.Portrait:
                case ScreenOrientation.PortraitUpsideDown:
                    domain.actualResolutionPortrait = FloorXYToV2(size);
                    // The other orientation is the same size with the axes swapped. For example, a
                    // 1080×1920 portrait root gives 1920×1080 for landscape.
                    domain.actualResolutionLandscape = new Vector2(domain.actualResolutionPortrait.y, domain.actualResolutionPortrait.x);
                    // The ratio always uses the portrait pair, so it is the same whichever way the
                    // device is held. For example, 1080×1920 gives 1920/1080 ≈ 1.78.
                    domain.screenRatio = (double)domain.actualResolutionPortrait.y / domain.actualResolutionPortrait.x;
                    break;
                case ScreenOrientation.LandscapeLeft:
                case ScreenOrientation.LandscapeRight:
                    domain.actualResolutionLandscape = FloorXYToV2(size);
                    domain.actualResolutionPortrait = new Vector2(domain.actualResolutionLandscape.y, domain.actualResolutionLandscape.x);
                    domain.screenRatio = (double)domain.actualResolutionPortrait.y / domain.actualResolutionPortrait.x;
                    break;
            }

            SetScreenType();

            #region Method
            static Vector2 FloorXYToV2(Vector2 size)
            {
                // Fractions are dropped, so 1080.6 becomes 1080.
                return new Vector2(Mathf.FloorToInt(size.x), Mathf.FloorToInt(size.y));
            }
            #endregion
        }

        /// <summary>
        /// 端末の解像度の分類を設定します.
        /// </summary>
        protected void SetScreenType()
        {
            // Only ratios strictly above the threshold get the first category. Equal or lower
            // ratios are Normal.
            if (domain.screenRatio > CoreDef.OVER_FULL_HD_SCREEN_RATIO)
            {
                domain.resolutionCategory = ResolutionCategory.AllScreenDisplay_Android;
                return;
            }
            else
            {
                domain.resolutionCategory = ResolutionCategory.Normal;
                return;
            }
        }
    }
}
