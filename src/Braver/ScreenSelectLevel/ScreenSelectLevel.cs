/*
 * Domain object for the level selection screen; it only passes its behaviour to the ScreenDomain
 * base.
 */
using Wellano;

namespace Braver.ScreenSelectLevel {
	public class ScreenSelectLevel: ScreenDomain<ScreenSelectLevelBehaviour> {
		//====================================================================================================
		// コンストラクタ: ScreenSelectLevel
		//====================================================================================================
		public ScreenSelectLevel( ISemiSingletonBehaviour behaviour ): base( behaviour ) {
		}
	}
}
