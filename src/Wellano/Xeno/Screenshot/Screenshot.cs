/*
 * Domain object for captures. isCapture blocks a new capture while one is running, and handler
 * holds the CaptureHandler of the latest capture; UCapture and UCaptureWithCamera share both
 * fields.
 */
namespace Wellano.Xeno.Screenshot {
    public class Screenshot : SemiSingletonDomain<ScreenshotBehaviour> {
        public CaptureHandler handler;
        public bool isCapture;

        public Screenshot(ISemiSingletonBehaviour behaviour)
            : base(behaviour) {
            isCapture = false;
        }
    }
}
