/*
 * Tutorial screen's first state. On enter it registers the observer and controller units and
 * stores the hollow image material. On exit it adds URequestContentGameState to the content game,
 * wires the next button, and removes the construct unit.
 */
using Wellano;

namespace Braver.ScreenTutorial
{
    public class ScreenTutorialStateBoot : UnitState<ScreenTutorial>
    {
        #region Override
        public override void Enter()
        {
            domain.Add(() => new UObserveContentGameState());
            domain.Add(() => new UConstructController());
            var b = domain.Behaviour;
            domain.materialHollow = b.imageHollow.material;
            return;
        }
        public override void Exit()
        {
            // Added before the tutorial can end, because UProceedTutorial.End reaches the game
            // state through this unit.
            Core.Get<IContentGame>().Add(() => new URequestContentGameState());
            domain.Get<UConstructController>().Construct();
            domain.Remove<UConstructController>();
            return;
        }
        #endregion



    }
}
