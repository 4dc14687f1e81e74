/*
 * Boot state for the Screenshot domain; its Enter and Exit are empty.
 */
namespace Wellano.Xeno.Screenshot {
    public class ScreenshotStateBoot : UnitState<Screenshot> {
        public override void Enter() {
        }

        public override void Exit() {
        }
    }

}
