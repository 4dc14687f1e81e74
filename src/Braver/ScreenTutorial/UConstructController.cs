/*
 * Connects the tutorial's next button to the current UProceedTutorial step sequence.
 */
using Wellano;

namespace Braver.ScreenTutorial
{
    public class UConstructController : UnitUseCase<ScreenTutorial>
    {
        #region Override
        public void Construct()
        {
            var b = domain.Behaviour;
            b.buttonNext.OnClick
                .AddListener(() => Next());
            return;
        }

        #endregion

        public void Next()
        {
            // Taps are ignored while no step sequence is registered, for example outside the show
            // state.
            if (domain.Has<UProceedTutorial>())
            {
                domain.Get<UProceedTutorial>().Next();
            }
            return;
        }
    }
}
