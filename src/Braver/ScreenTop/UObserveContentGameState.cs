/*
 * Maps game-state changes onto the top screen's states by overriding the four hooks of the shared
 * Braver.UObserveContentGameState base. Only the top state shows the screen; the game, result and
 * tutorial states all request ScreenTopStateHide.
 */
using Wellano;

namespace Braver.ScreenTop {
	public class UObserveContentGameState: Braver.UObserveContentGameState<ScreenTop> {
		//====================================================================================================
		// オーバーライド関数: ChangeToTop
		//====================================================================================================
		protected override void ChangeToTop() {
			// Requests ScreenTopStateShow each time the game reports the top state, whatever the
			// screen's state was before.
			domain.RequestNextState<ScreenTopStateShow>( () => new ScreenTopStateShow() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToGame
		//====================================================================================================
		protected override void ChangeToGame() {
			domain.RequestNextState<ScreenTopStateHide>( () => new ScreenTopStateHide() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToResult
		//====================================================================================================
		protected override void ChangeToResult() {
			domain.RequestNextState<ScreenTopStateHide>( () => new ScreenTopStateHide() );
		}

		//====================================================================================================
		// オーバーライド関数: ChangeToTutorial
		//====================================================================================================
		protected override void ChangeToTutorial() {
			domain.RequestNextState<ScreenTopStateHide>( () => new ScreenTopStateHide() );
		}
	}
}
