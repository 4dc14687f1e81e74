/*
 * Boot state for the Flashlight domain; its Enter and Exit are empty.
 */
namespace Wellano.Xeno.Flashlight {
    public class FlashlightStateBoot : UnitState<Flashlight> {
        public override void Enter() {
        }

        public override void Exit() {
        }
    }
}
