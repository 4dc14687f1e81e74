/*
 * Domain object for the stage selection screen; it only passes its behaviour to the ScreenDomain
 * base.
 */
using Wellano;

namespace Braver.ScreenSelectStage {
	public class ScreenSelectStage: ScreenDomain<ScreenSelectStageBehaviour> {
		//====================================================================================================
		// コンストラクタ: ScreenSelectStage
		//====================================================================================================
		public ScreenSelectStage( ISemiSingletonBehaviour behaviour ): base( behaviour ) {
		}
	}
}
