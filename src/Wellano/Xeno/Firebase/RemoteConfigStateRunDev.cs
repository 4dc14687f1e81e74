/*
 * Run state that registers UGetValuesDev as UGetValues on entry and removes it on exit.
 */
namespace Wellano.Xeno.Firebase {

    public class RemoteConfigStateRunDev : UnitState<RemoteConfig> {
        public override void Enter() {
            domain.Add<UGetValues>(() => new UGetValuesDev());
        }

        public override void Exit() {
            domain.Remove<UGetValues>();
        }
    }
}
