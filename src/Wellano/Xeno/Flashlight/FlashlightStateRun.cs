/*
 * Run state that registers the UGetState, UCanUse and USwitch use cases on entry and removes the
 * same three on exit.
 */
namespace Wellano.Xeno.Flashlight {
    public class FlashlightStateRun : UnitState<Flashlight> {
        public override void Enter() {
            domain.Add(() => { return new UGetState(); });
            domain.Add(() => { return new UCanUse(); });
            domain.Add(() => { return new USwitch(); });
        }

        public override void Exit() {
            domain.Remove<UGetState>();
            domain.Remove<UCanUse>();
            domain.Remove<USwitch>();
        }
    }
}
