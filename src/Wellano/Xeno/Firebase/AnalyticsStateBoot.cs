/*
 * Boot state for the Analytics domain; its Enter and Exit are empty.
 */
namespace Wellano.Xeno.Firebase {
    public class AnalyticsStateBoot : UnitState<Analytics> {
        public override void Enter() {
        }

        public override void Exit() {
        }
    }
}
