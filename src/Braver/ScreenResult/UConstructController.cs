/*
 * Wires the result screen's two buttons: Next Level asks StageManagement to move to the next stage
 * and then requests the Main composition, and Retry requests Main directly. Construct is called
 * once by the result boot state.
 */
using Wellano;

namespace Braver.ScreenResult {
	public class UConstructController: UnitUseCase<ScreenResult> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: コントローラーを構成する
		//====================================================================================================
		public void Construct() {
			ScreenResultBehaviour behaviour = domain.Behaviour;
			// Each click is wrapped in a lambda that calls the private handler, so the handler
			// runs on every click for as long as the listener stays attached.
			behaviour.buttonNextLevel.OnClick.AddListener( () => {
				StartNextLevel();
			} );
			behaviour.buttonRetry.OnClick.AddListener( () => {
				Retry();
			} );
		}

		//====================================================================================================
		// 関数: StartNextLevel
		//----------------------------------------------------------------------------------------------------
		// 概要: 次のステージを開始する
		//====================================================================================================
		private void StartNextLevel() {
			// NextStage is called first in either case, and its bool result selects a branch; both
			// branches make the same request for the Main composition.
			if( Core.GetAO<StageManagement>().NextStage() ) {
				Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition( "Main" );
			} else {
				Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition( "Main" );
			}
		}

		//====================================================================================================
		// 関数: Retry
		//----------------------------------------------------------------------------------------------------
		// 概要: リトライボタンの設定
		//====================================================================================================
		private void Retry() {
			// No stage change is made here, so Main loads with whatever stage StageManagement
			// currently holds.
			Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition( "Main" );
		}
	}
}
