/*
 * Domain object for the flashlight; cachedFlashlightState records whether the light was on when
 * the app lost focus.
 */
namespace Wellano.Xeno.Flashlight {
    public class Flashlight : SemiSingletonDomain<FlashlightBehaviour> {
        public bool cachedFlashlightState;

        public Flashlight(ISemiSingletonBehaviour behaviour) : base(behaviour) {
            cachedFlashlightState = false;
        }
    }
}
