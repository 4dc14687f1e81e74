/*
 * First state of the top screen. On enter it registers the controller, presenter, state observer
 * and sound units. On exit it adds URequestContentGameState to the content game, runs the two
 * one-time construct units, and then removes them.
 */
using Wellano;

namespace Braver.ScreenTop
{
    public class ScreenTopStateBoot : UnitState<ScreenTop>
    {
        #region Override
        public override void Enter()
        {
            domain.Add(() => new UConstructController());
            domain.Add(() => new UConstructPresenter());
            domain.Add(() => new UObserveContentGameState());
            domain.Add(() => new USwitchSound());
            return;
        }
        public override void Exit()
        {
            // This must be added before Construct wires the buttons, because the start button's
            // handler looks the unit up on IContentGame.
            Core.Get<IContentGame>().Add(() => new URequestContentGameState());
            domain.Get<UConstructController>().Construct();
            domain.Get<UConstructPresenter>().Construct();
            domain.Remove<UConstructController>();
            domain.Remove<UConstructPresenter>();
            return;
        }
        #endregion
    }
}
