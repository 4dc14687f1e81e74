/*
 * Boot state that registers UConstructDev as the UConstruct use case; Exit leaves it registered.
 */
using Wellano.Aegis;

namespace Wellano.Xeno.Firebase {
    public class RemoteConfigStateBootDev : UnitState<RemoteConfig> {
        public override void Enter() {
            domain.Add<UConstruct>(() => new UConstructDev());
        }

        public override void Exit() {
        }
    }
}
