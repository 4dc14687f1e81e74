/*
 * Boot state of stage selection: Enter registers the controller and list use cases, and Exit runs
 * both constructs once and then removes them.
 */
using Wellano;

namespace Braver.ScreenSelectStage {
	public class ScreenSelectStageStateBoot: UnitState<ScreenSelectStage> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			domain.Add<UConstructController>( () => new UConstructController() );
			domain.Add<UConstructStageItemList>( () => new UConstructStageItemList() );
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
			// The controller is constructed before the list, in that order, and both run once per
			// boot.
			domain.Get<UConstructController>().Construct();
			domain.Get<UConstructStageItemList>().Construct();
			domain.Remove<UConstructController>();
			domain.Remove<UConstructStageItemList>();
		}
	}
}
