/*
 * Content-game unit through which the tutorial's End requests the game state.
 */
using Braver.ContentGame;
using Wellano;

namespace Braver.ScreenTutorial
{
    public class URequestContentGameState : UnitUseCase<ContentGame.ContentGame>
    {
        #region Override
        public void RequestGame()
        {
            domain.RequestNextState(() => new ContentGameStateGame());
        }
        #endregion
    }
}
