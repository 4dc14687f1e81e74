/*
 * Content-game unit used by the top screen's start button to request the tutorial state or the
 * game state.
 */
using Braver.ContentGame;
using Wellano;

namespace Braver.ScreenTop
{
    public class URequestContentGameState : UnitUseCase<ContentGame.ContentGame>
    {
        #region Override
        public void RequestTutorial()
        {
            domain.RequestNextState(() => new ContentGameStateTutorial());
        }
        public void RequestGame()
        {
            domain.RequestNextState(() => new ContentGameStateGame());
        }
        #endregion
    }
}
