/*
 * Writes STAGE followed by the current stage name from TextMill into the result screen's level
 * text. The result boot state calls Construct once on exit, so the text reflects the stage that
 * was current at boot.
 */
using Wellano;

namespace Braver.ScreenResult {
	public class UConstructPresenter: UnitUseCase<ScreenResult> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: プレゼンターを構成する
		//====================================================================================================
		public void Construct() {
			ScreenResultBehaviour behaviour = domain.Behaviour;
			behaviour.textLevel.SetText( "STAGE " + Core.GetAO<TextMill>().CreateCurrentStageName() );
		}
	}
}
