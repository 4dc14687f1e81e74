using UnityEngine;

namespace Wellano.Xeno.Screenshot {
    /// <summary>
    /// Holds the texture of one capture; it is filled once the capture has been read.
    /// </summary>
    public class CaptureHandler {
        public Texture2D capturedTexture;
    }
}
