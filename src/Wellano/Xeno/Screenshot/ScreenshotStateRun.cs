/*
 * Run state that registers UCapture and UCaptureWithCamera on entry and removes both on exit.
 */
namespace Wellano.Xeno.Screenshot {
    public class ScreenshotStateRun : UnitState<Screenshot> {
        public override void Enter() {
            domain.Add(() => { return new UCapture(); });
            domain.Add(() => { return new UCaptureWithCamera(); });
        }

        public override void Exit() {
            domain.Remove<UCapture>();
            domain.Remove<UCaptureWithCamera>();
        }
    }
}
