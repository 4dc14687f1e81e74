/*
 * Fills the header's tutorial text with the localized string for
 * LocalizeID.Tutorial_Description_Title. The header boot state calls Construct once on exit, and
 * the tutorial state later only toggles that text's visibility.
 */
using Wellano;

namespace Braver.ScreenHeader {
	public class UConstructPresenter: UnitUseCase<ScreenHeader> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: プレゼンターを構成する
		//====================================================================================================
		public void Construct() {
			ScreenHeaderBehaviour behaviour = domain.Behaviour;
			behaviour.textTutorial.SetText( Localize.GetText( LocalizeID.Tutorial_Description_Title ) );
		}
	}
}
