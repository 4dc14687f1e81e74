/*
 * In-game header state. Enter adds a UUpdateInGame as the domain's UUpdate, which
 * ScreenHeaderBehaviour.Update then calls each frame, and shows the home button, time, level and
 * star groups while hiding the rest. Exit removes the UUpdate, so per-frame updating stops as soon
 * as the header leaves this state.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeaderStateGame: UnitState<ScreenHeader> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			// It is registered under the UUpdate key, not its concrete type, so the behaviour's
			// Has<UUpdate> and Get<UUpdate> calls find it.
			domain.Add<UUpdate>( () => new UUpdateInGame() );
			Setup();
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
			domain.Remove<UUpdate>();
		}

		//====================================================================================================
		// 関数: Setup
		//====================================================================================================
		private void Setup() {
			// The behaviour holds every header element; each state sets all of the shared ones
			// explicitly so nothing carries over from the previous state.
			ScreenHeaderBehaviour behaviour = domain.Behaviour;

			// 表示するもの
			behaviour.buttonHome.gameObject.SetActive( true );
			behaviour.goTimeSet.SetActive( true );
			behaviour.goLevelSet.SetActive( true );
			behaviour.goStarSet.SetActive( true );

			// 非表示にするもの
			behaviour.buttonBack.gameObject.SetActive( false );
			behaviour.textTutorial.gameObject.SetActive( false );
			behaviour.textStageNo.gameObject.SetActive( false );
			behaviour.goTotalScoreSet.SetActive( false );

			// 表記
			behaviour.textLevel.SetText( Core.GetAO<TextMill>().CreateCurrentStageName() );
			// The time text is reset to the fixed string 000 on every entry to this state, before
			// any frame update has run.
			behaviour.textTime.SetText( "000" );
		}
	}
}
