/*
 * Top-screen header state. Enter hides the home and back buttons, the tutorial text and the time,
 * level and star groups. It shows the stage number and total score, and writes the current stage
 * name into the stage number text. Exit does nothing.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeaderStateTop: UnitState<ScreenHeader> {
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

			// 非表示にするもの
			behaviour.buttonHome.gameObject.SetActive( false );
			behaviour.buttonBack.gameObject.SetActive( false );
			behaviour.textTutorial.gameObject.SetActive( false );
			behaviour.goTimeSet.SetActive( false );
			behaviour.goLevelSet.SetActive( false );
			behaviour.goStarSet.SetActive( false );

			// 表示するもの
			behaviour.textStageNo.gameObject.SetActive( true );
			behaviour.goTotalScoreSet.SetActive( true );

			// The text is rebuilt from TextMill on each entry, so after the current stage changes,
			// the next visit to this state shows the new name. For example, a stage name of 3
			// gives STAGE 3.
			behaviour.textStageNo.SetText( "STAGE " + Core.GetAO<TextMill>().CreateCurrentStageName() );
		}
	}
}
