/*
 * On entry, shows the top screen's canvas root; exit does nothing.
 */
using Wellano;

namespace Braver.ScreenTop
{
    public class ScreenTopStateShow : UnitState<ScreenTop>
    {
        #region Override
        public override void Enter()
        {
            domain.Get<USetActiveCanvasRoot>().SetActive(true);
            return;
        }
        public override void Exit()
        {
            return;
        }
        #endregion
    }
}
