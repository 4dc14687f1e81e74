/*
 * Tutorial screen's reaction to content-game states: only the tutorial state shows the screen, and
 * the top, game and result states all hide it.
 */
using Braver.ContentGame;
using Wellano;

namespace Braver.ScreenTutorial
{
    public class UObserveContentGameState : Braver.UObserveContentGameState<ScreenTutorial>
    {
        #region Override
        protected override void ChangeToTop()
        {
            domain.RequestNextState(() => new ScreenTutorialStateHide());
            return;
        }
        protected override void ChangeToGame()
        {
            domain.RequestNextState(() => new ScreenTutorialStateHide());
            return;
        }
        protected override void ChangeToResult()
        {
            domain.RequestNextState(() => new ScreenTutorialStateHide());
            return;
        }
        protected override void ChangeToTutorial()
        {
            // Each entry into the show state creates a new step sequence, because the show state's
            // Exit removed the previous one.
            domain.RequestNextState(() => new ScreenTutorialStateShow());
            return;
        }
        #endregion


    }
}
