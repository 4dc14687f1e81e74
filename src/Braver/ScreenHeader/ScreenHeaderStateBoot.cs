/*
 * Boot state of the header. Enter registers two construct use cases and the game-state observer.
 * Exit runs both constructs once, then removes them, so only the observer stays on the domain for
 * the states that follow.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeaderStateBoot: UnitState<ScreenHeader> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			domain.Add<UConstructController>( () => new UConstructController() );
			domain.Add<UConstructPresenter>( () => new UConstructPresenter() );
			domain.Add<UObserveContentGameState>( () => new UObserveContentGameState() );
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
			// Construct runs here, on leaving boot rather than in Enter, so the behaviour's fields
			// are wired once, before the first real header state is entered.
			domain.Get<UConstructController>().Construct();
			domain.Get<UConstructPresenter>().Construct();
			domain.Remove<UConstructController>();
			domain.Remove<UConstructPresenter>();
		}
	}
}
