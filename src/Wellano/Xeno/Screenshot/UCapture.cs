/*
 * Captures the screen into a Texture2D at the end of a frame. CaptureScreen returns null while any
 * capture is running. Otherwise it marks a capture as running, stores a new CaptureHandler in the
 * domain and returns it at once. The coroutine then fills the texture and clears isCapture, so
 * callers should wait for that before reading capturedTexture.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Xeno.Screenshot {
    public class UCapture : UnitUseCase<Screenshot> {
        public CaptureHandler CaptureFullScreen() {
            var captureArea = new Rect(0, 0, Screen.width, Screen.height);
            return CaptureScreen(captureArea);
        }

        public CaptureHandler CapturePartialScreen(Rect rect) {
            return CaptureScreen(rect);
        }

        private CaptureHandler CaptureScreen(Rect captureArea) {
            if (domain.isCapture) {
                return null;
            }
            domain.isCapture = true;
            domain.handler = new CaptureHandler();
            Core.StartCoroutine(() => CaptureScreenInternal(captureArea));
            return domain.handler;
        }

        private IEnumerator CaptureScreenInternal(Rect captureArea) {
            domain.handler.capturedTexture = new Texture2D((int)captureArea.width, (int)captureArea.height, TextureFormat.RGBA32, false);
            // ReadPixels needs rendering to be finished, which WaitForEndOfFrame ensures. Example:
            // a full-screen capture at 1920x1080 reads Rect(0, 0, 1920, 1080).
            yield return new WaitForEndOfFrame();
            domain.handler.capturedTexture.ReadPixels(captureArea, 0, 0);
            domain.handler.capturedTexture.Apply();
            domain.isCapture = false;
        }
    }

}
