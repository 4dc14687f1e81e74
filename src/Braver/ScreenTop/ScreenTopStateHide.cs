/*
 * On entry, hides the top screen's canvas root; exit does nothing.
 */
using Wellano;

namespace Braver.ScreenTop
{
    public class ScreenTopStateHide : UnitState<ScreenTop>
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
