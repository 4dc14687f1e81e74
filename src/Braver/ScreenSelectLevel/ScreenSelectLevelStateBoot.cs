/*
 * Boot state of level selection: Enter registers UConstructLevelItemList, and Exit builds the list
 * once and then removes the use case.
 */
using Wellano;

namespace Braver.ScreenSelectLevel {
	public class ScreenSelectLevelStateBoot: UnitState<ScreenSelectLevel> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			domain.Add<UConstructLevelItemList>( () => new UConstructLevelItemList() );
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
			// Building on exit rather than on enter means the items exist by the time the wait
			// state begins.
			domain.Get<UConstructLevelItemList>().Construct();
			domain.Remove<UConstructLevelItemList>();
		}
	}
}
