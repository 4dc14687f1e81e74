/*
 * Captures what one camera renders. It attaches a ScreenshotTarget to the camera's GameObject,
 * waits for the target's first frame copy, reads the requested area into the handler's texture,
 * removes the target and clears isCapture. It shares the isCapture guard with UCapture, so a call
 * made while either is running returns null.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Screenshot {
    public class UCaptureWithCamera : UnitUseCase<Screenshot> {
        public CaptureHandler CaptureFullScreen(Camera camera) {
            var captureArea = new Rect(0, 0, Screen.width, Screen.height);
            return CaptureScreen(camera, captureArea);
        }

        public CaptureHandler CapturePartialScreen(Camera camera, Rect rect) {
            return CaptureScreen(camera, rect);
        }

        private CaptureHandler CaptureScreen(Camera camera, Rect captureArea) {
            if (domain.isCapture) {
                return null;
            }
            domain.isCapture = true;
            domain.handler = new CaptureHandler();
            Core.StartCoroutine(() => CaptureScreenInternal(camera, captureArea));
            return domain.handler;
        }

        private IEnumerator CaptureScreenInternal(Camera camera, Rect captureArea) {
            var target = camera.gameObject.AddComponent<ScreenshotTarget>();
            yield return target.WaitCapture();
            // Unlike in UCapture, capturedTexture stays unset until this point.
            domain.handler.capturedTexture = target.GetTexture2D(captureArea);
            target.Remove();
            domain.isCapture = false;
        }
    }
}
