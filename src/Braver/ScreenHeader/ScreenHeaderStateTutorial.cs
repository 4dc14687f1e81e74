/*
 * Tutorial header state. Enter hides every header element except the tutorial text, then shows
 * that text. Exit does nothing. The text content itself is set once by UConstructPresenter during
 * boot; this state only toggles its visibility.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeaderStateTutorial: UnitState<ScreenHeader> {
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
			// Every other element is turned off explicitly, because whichever state came before
			// may have left any of them active.
			ScreenHeaderBehaviour behaviour = domain.Behaviour;

			// 非表示にするもの
			behaviour.buttonHome.gameObject.SetActive( false );
			behaviour.buttonBack.gameObject.SetActive( false );
			behaviour.textStageNo.gameObject.SetActive( false );
			behaviour.goTimeSet.SetActive( false );
			behaviour.goLevelSet.SetActive( false );
			behaviour.goStarSet.SetActive( false );
			// The total score group is also hidden here, unlike in the top and result states, so
			// only the tutorial text remains on screen.
			behaviour.goTotalScoreSet.SetActive( false );

			// 表示するもの
			behaviour.textTutorial.gameObject.SetActive( true );
		}
	}
}
