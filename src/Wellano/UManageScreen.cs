/*
 * Exposes the screen state held by the orchestra and converts points between world, screen and
 * canvas spaces. Canvas coordinates are centred: viewport 0.5 maps to canvas 0, and each axis is
 * scaled by the actual resolution of the current orientation, which UObserveOrientation sets. It
 * also registers adjust-screen handlers and calls each one once immediately.
 */
using System;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// 端末画面の管理情報にアクセスするためのユースケースです.
    /// </summary>
    public class UManageScreen : UnitUseCase<Orchestra>
    {
        #region Get
        /// <summary>
        /// システムで使用するカメラコンポーネントを取得します.
        /// </summary>
        public Camera GetScreenCamera()
        {
            return domain.Behaviour.cameraScreen;
        }

        /// <summary>
        /// 実際の端末画面の解像度を返します.
        /// </summary>
        public Vector2 GetActualResolution()
        {
            return domain.actualResolutionCurrent;
        }

        /// <summary>
        /// 実際の端末画像の解像度の分類を返します.
        /// </summary>
        public ResolutionCategory GetResolutionCategory()
        {
            return domain.resolutionCategory;
        }

        /// <summary>
        /// <see cref="ResolutionCategory"/> に対応した <see cref="ScreenOffsets"/> を返します.
        /// </summary>
        public ScreenOffsets GetScreenOffsets()
        {
            // Returns the default offsets from the settings, whatever the current category is.
            return domain.orchestraSettings.screenTypeOffsetsDefault;
        }
        #endregion Get

        #region Subscribe
        /// <summary>
        /// 参照解像度に基づいた画面サイズの調整に用いるハンドラを登録します.
        /// </summary>
        /// <param name="handler">登録するハンドラ.</param>
        /// <param name="priority">優先度.</param>
        public IDisposable SubscribeAdjustScreenEvent(EventHandler<AdjustScreenEventArgs> handler, int priority = 0)
        {
            // The handler is called once right away with the current orientation and reference
            // resolution, so it can set itself up before any orientation change. Later calls come
            // from UObserveOrientation.Check.
            handler(this, domain.Get<UObserveOrientation>().CreateAdjustScreenEvent());

            // Handlers with higher priority values run first, because the event keeps its
            // priorities sorted in descending order.
            return domain.priorityEventAdjustScreen.Subscribe(handler, priority);
        }
        #endregion Subscribe

        #region Calculation
        /// <summary>
        /// スクリーンカメラのスケールファクタを求めます.
        /// </summary>
        public float GetScaleFactor()
        {
            return domain.Behaviour.canvasSystemRoot.scaleFactor;
        }

        /// <summary>
        /// ワールド座標の絶対位置をスクリーン座標の絶対位置に変換します.
        /// </summary>
        /// <param name="worldPoint"><see cref="Vector2"/> で記述されたワールド座標の絶対位置.</param>
        /// <remarks>
        /// カメラの位置や回転を考慮した変換を行いません.
        /// </remarks>
        public Vector2 WorldToScreenPoint(Vector2 worldPoint)
        {
            // The Vector2 becomes a Vector3 with z = 0 for the camera call, and the returned z is
            // dropped.
            return domain.Behaviour.cameraScreen.WorldToScreenPoint(worldPoint);
        }

        public Vector2 WorldToCanvasPoint(Camera cameraWorld, Vector2 worldPos)
        {
            // The caller supplies the world camera, unlike the other conversions, which use the
            // screen camera.
            Vector3 viewportPos = cameraWorld.WorldToViewportPoint(worldPos);

            // For example, viewport x 0.75 on a width of 1080 gives 0.25×1080 = 270.
            return new Vector2((viewportPos.x - 0.5f) * domain.actualResolutionCurrent.x, (viewportPos.y - 0.5f) * domain.actualResolutionCurrent.y);
        }

        /// <summary>
        /// スクリーン座標の絶対位置をワールド座標の絶対位置に変換します.
        /// </summary>
        /// <param name="screenPoint"><see cref="Vector2"/> で記述されたスクリーン座標の絶対位置.</param>
        /// <remarks>
        /// カメラの位置や回転を考慮した変換を行いません.
        /// </remarks>
        public Vector2 ScreenToWorldPoint(Vector2 screenPoint)
        {
            // The input's z is 0, which ScreenToWorldPoint treats as zero distance from the
            // camera.
            return domain.Behaviour.cameraScreen.ScreenToWorldPoint(screenPoint);
        }

        /// <summary>
        /// スクリーン座標の絶対位置をキャンバス座標の絶対位置に変換します.
        /// </summary>
        /// <param name="screenPoint"><see cref="Vector2"/> で記述されたスクリーン座標の絶対位置.</param>
        /// <remarks>
        /// カメラの位置や回転を考慮した変換を行いません.
        /// </remarks>
        public Vector2 ScreenToCanvasPoint(Vector2 screenPoint)
        {
            Vector3 viewportPos = domain.Behaviour.cameraScreen.ScreenToViewportPoint(screenPoint);
            // Same centred mapping as WorldToCanvasPoint, starting from the screen camera's
            // viewport.
            return new Vector2((viewportPos.x - 0.5f) * domain.actualResolutionCurrent.x, (viewportPos.y - 0.5f) * domain.actualResolutionCurrent.y);
        }

        /// <summary>
        /// キャンバス座標の絶対位置をワールド座標の絶対位置に変換します.
        /// </summary>
        /// <param name="canvasPoint"><see cref="Vector2"/> で記述されたスクリーン座標の絶対位置.</param>
        /// <remarks>
        /// カメラの位置や回転を考慮した変換を行いません.
        /// </remarks>
        public Vector2 CanvasToWorldPoint(Vector2 canvasPoint)
        {
            // This is the inverse of the canvas mapping: canvas x 270 on a width of 1080 gives
            // 270/1080 + 0.5 = 0.75. While the current resolution is still zero, the division
            // yields infinity or NaN.
            Vector2 viewportPos = new Vector2(canvasPoint.x / domain.actualResolutionCurrent.x + 0.5f, canvasPoint.y / domain.actualResolutionCurrent.y + 0.5f);
            return domain.Behaviour.cameraScreen.ViewportToWorldPoint(viewportPos);
        }

        /// <summary>
        /// キャンバス座標の絶対位置をスクリーン座標の絶対位置に変換します.
        /// </summary>
        /// <param name="canvasPoint"><see cref="Vector2"/> で記述されたスクリーン座標の絶対位置.</param>
        /// <remarks>
        /// カメラの位置や回転を考慮した変換を行いません.
        /// </remarks>
        public Vector2 CanvasToScreenPoint(Vector2 canvasPoint)
        {
            Vector2 viewportPos = new Vector2(canvasPoint.x / domain.actualResolutionCurrent.x + 0.5f, canvasPoint.y / domain.actualResolutionCurrent.y + 0.5f);
            // Same inverse mapping as CanvasToWorldPoint, ending in screen pixels instead.
            return domain.Behaviour.cameraScreen.ViewportToScreenPoint(viewportPos);
        }
        #endregion Calculation
    }
}
