/*
 * Use case that reports whether the flashlight is on; the GetState shown returns false.
 */
namespace Wellano.Xeno.Flashlight {
    public class UGetState : UnitUseCase<Flashlight> {
        public bool GetState() {
            return false;
        }
    }
}
