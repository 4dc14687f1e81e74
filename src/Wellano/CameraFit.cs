/*
 * Makes a given world width fit across the current screen on an orthographic camera. It derives
 * the needed half-height from the screen's height-to-width ratio and only ever enlarges the size.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Camera"/> クラスの状態を操作する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class CameraFit
    {
        /// <summary>
        /// カメラの横幅から,デバイスに合わせたサイズを設定する
        /// </summary>
        /// <param name="camera">対象のカメラ</param>
        /// <param name="referenceCameraWidth">カメラの横幅</param>
        public static void FitOrthographicCameraToDevice(this Camera camera, float referenceCameraWidth)
        {
            int screenWidth = Screen.width;
            int screenHeigt = Screen.height;

            // A zero width would divide by zero, so in that case the camera is left unchanged.
            if (screenWidth == 0)
            {
                return;
            }

            // The half-height is half the width scaled by height/width. For example, width 10 on a
            // 1080×1920 screen gives 0.5×10×1920/1080 ≈ 8.89.
            float srceenNewSize = 0.5f * referenceCameraWidth * screenHeigt / screenWidth;

            //一定以下で狭まらないように
            if (camera.orthographicSize < srceenNewSize)
            {
                camera.orthographicSize = srceenNewSize;
            }
        }

        public static void FitPerspectiveCameraToDevice(this Camera camera)
        {
            return;
        }
    }
}
