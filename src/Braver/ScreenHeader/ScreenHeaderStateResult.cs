/*
 * Result header state. Enter shows the home button, the time group and the total score group, and
 * hides the back button, the tutorial text, the stage number, the level group and the star group.
 * Exit does nothing. No UUpdate is added, and the game state removes its own on Exit, so the
 * behaviour's Update makes no call while this state is active.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeaderStateResult: UnitState<ScreenHeader> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			Setup();
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
		}

		//====================================================================================================
		// 関数: Setup
		//----------------------------------------------------------------------------------------------------
		// 概要: 表現領域の構成を変更する
		//====================================================================================================
		private void Setup() {
			ScreenHeaderBehaviour behaviour = domain.Behaviour;

			// 表示するもの
			behaviour.buttonHome.gameObject.SetActive( true );
			// The time group stays visible but is not written here, so it keeps the last text the
			// in-game state left in it.
			behaviour.goTimeSet.SetActive( true );
			// The total score text itself is kept current by the TotalScore subscription in
			// ScreenHeaderBehaviour, so only its visibility is set here.
			behaviour.goTotalScoreSet.SetActive( true );

			// 非表示にするもの
			behaviour.buttonBack.gameObject.SetActive( false );
			behaviour.textTutorial.gameObject.SetActive( false );
			behaviour.textStageNo.gameObject.SetActive( false );
			behaviour.goLevelSet.SetActive( false );
			behaviour.goStarSet.SetActive( false );
		}
	}
}
