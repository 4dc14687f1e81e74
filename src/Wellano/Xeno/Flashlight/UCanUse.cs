/*
 * Use case that reports whether the flashlight can be used; the CanUse shown returns false.
 */
namespace Wellano.Xeno.Flashlight {
    public class UCanUse : UnitUseCase<Flashlight> {
        public bool CanUse() {
            return false;
        }
    }
}
