/*
 * A state of the Ads unit whose Enter and Exit do nothing.
 */
namespace Wellano.Xeno.Ads {
    public class AdsStateBoot : UnitState<Ads> {
        public override void Enter() {
        }

        public override void Exit() {
        }
    }
}
