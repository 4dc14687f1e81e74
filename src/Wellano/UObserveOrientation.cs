/*
 * Polled every frame in the run state, it compares Screen.orientation with the last orientation
 * seen. On a change, it points the current reference and actual resolutions at the portrait or
 * landscape values and then notifies the adjust-screen subscribers.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// 端末画面の表示姿勢を観測するためのオブジェクトです.
    /// </summary>
    public class UObserveOrientation : UnitUseCase<Orchestra>
    {
        #region :: Check
        /// <summary>
        /// 端末画面の表示姿勢が変化していたなら, 関連するフィールドを変化後の状態に更新します.
        /// </summary>
        public void Check()
        {
            ScreenOrientation orientation = Screen.orientation;

            // previousOrientation starts as an out-of-range value, so the first call always counts
            // as a change.
            if (domain.previousOrientation == orientation)
            {
                return;
            }

            // Other orientations leave these fields as they were, but the event still fires and
            // the orientation is still stored.
            switch (orientation)
            {
                case ScreenOrientation.Portrait:
                case ScreenOrientation.PortraitUpsideDown:
                    domain.isPortrait = true;
                    domain.referenceResolutionCurrent = domain.orchestraSettings.referenceResolutionPortrait;
                    domain.actualResolutionCurrent = domain.actualResolutionPortrait;
                    break;
                case ScreenOrientation.LandscapeLeft:
                case ScreenOrientation.LandscapeRight:
                    domain.isPortrait = false;
                    domain.referenceResolutionCurrent = domain.orchestraSettings.referenceResolutionLandscape;
                    domain.actualResolutionCurrent = domain.actualResolutionLandscape;
                    break;
            }

            // Subscribers run before previousOrientation is stored. If a handler throws, the
            // orientation is not stored and the next call treats it as a change again.
            domain.priorityEventAdjustScreen.Invoke(this, CreateAdjustScreenEvent());

            domain.previousOrientation = orientation;
        }
        #endregion :: Check

        /// <summary>
        /// <see cref="AdjustScreenEventArgs"/> を生成して返します.
        /// </summary>
        public AdjustScreenEventArgs CreateAdjustScreenEvent()
        {
            return new AdjustScreenEventArgs(domain.isPortrait, domain.referenceResolutionCurrent);
        }
    }
}
