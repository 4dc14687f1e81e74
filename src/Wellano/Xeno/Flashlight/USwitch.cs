/*
 * Use case that turns the flashlight on or off. Switch returns false when UCanUse denies use and
 * true otherwise. It calls TurnOn or TurnOff only when UGetState shows the light is not already in
 * the requested state.
 */
namespace Wellano.Xeno.Flashlight {
    public class USwitch : UnitUseCase<Flashlight> {
        public bool Switch(bool isOn) {
            if (!domain.Get<UCanUse>().CanUse()) {
                return false;
            }
            if (isOn && !domain.Get<UGetState>().GetState()) {
                TurnOn();
            } else if (!isOn && domain.Get<UGetState>().GetState()) {
                TurnOff();
            }
            return true;
        }

        public void TurnOn() {
        }

        public void TurnOff() {
        }
    }
}
