/*
 * Maps game-state changes onto the result screen's states by overriding the four hooks of the
 * shared Braver.UObserveContentGameState base. ScreenResultBehaviour feeds every change in through
 * OnChangedState. Only the result state shows the screen; the top, game and tutorial states all
 * request ScreenResultStateHide.
 */
using Wellano;

namespace Braver.ScreenResult {
	public class UObserveContentGameState: Braver.UObserveContentGameState<ScreenResult> {
		//====================================================================================================
		// オーバーライド関数: ChangeToTop
		//====================================================================================================
		protected override void ChangeToTop() {
			domain.RequestNextState<ScreenResultStateHide>( () => new ScreenResultStateHide() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToGame
		//====================================================================================================
		protected override void ChangeToGame() {
			domain.RequestNextState<ScreenResultStateHide>( () => new ScreenResultStateHide() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToResult
		//====================================================================================================
		protected override void ChangeToResult() {
			// Entering ScreenResultStateShow is what saves the score and starts the reveal, so
			// that work runs each time the game reports a result state.
			domain.RequestNextState<ScreenResultStateShow>( () => new ScreenResultStateShow() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToTutorial
		//====================================================================================================
		protected override void ChangeToTutorial() {
			domain.RequestNextState<ScreenResultStateHide>( () => new ScreenResultStateHide() );
		}
	}
}
