/*
 * Component added to a camera to grab one rendered frame. The first OnRenderImage call copies the
 * image into the component's own RenderTexture, and WaitCapture waits for that copy. GetTexture2D
 * reads a region of the copy, and Remove frees the texture and the component.
 */
using UnityEngine;

namespace Wellano.Xeno.Screenshot {

    public class ScreenshotTarget : MonoBehaviour {
        private RenderTexture renderTexture;

        public void OnRenderImage(RenderTexture source, RenderTexture destination) {
            // The frame is passed to destination before anything else, so the camera's output is
            // unchanged; only the first frame is kept, and later calls return at the check below.
            Graphics.Blit(source, destination);
            if (renderTexture != null) {
                return;
            }
            renderTexture = new RenderTexture(source.width, source.height, 24);
            Graphics.Blit(source, renderTexture);
        }

        public CustomYieldInstruction WaitCapture() {
            return new WaitUntil(() => {
                return (renderTexture != null);
            });
        }

        public Texture2D GetTexture2D(Rect captureArea) {
            // ReadPixels reads from RenderTexture.active, so the copy is made active for the read
            // and reset to null afterwards.
            RenderTexture.active = renderTexture;
            var capturedTexture = new Texture2D((int)captureArea.width, (int)captureArea.height, TextureFormat.RGBA32, false);
            capturedTexture.ReadPixels(captureArea, 0, 0);
            capturedTexture.Apply();
            RenderTexture.active = null;
            return capturedTexture;
        }

        public void Remove() {
            if (renderTexture != null) {
                Destroy(renderTexture);
            }
            Destroy(this);
        }
    }

}
