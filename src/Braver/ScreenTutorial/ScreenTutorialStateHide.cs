/*
 * On entry, hides the tutorial screen's canvas root; exit does nothing.
 */
using Wellano;

namespace Braver.ScreenTutorial
{
    public class ScreenTutorialStateHide : UnitState<ScreenTutorial>
    {
        #region Override
        public override void Enter()
        {
            domain.Get<USetActiveCanvasRoot>().SetActive(false);
            return;
        }
        public override void Exit()
        {
            return;
        }
        #endregion
    }
}
