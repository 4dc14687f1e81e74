/*
 * Carries the result screen's domain state: the behaviour goes to the ScreenDomain base, and one
 * IDisposable holds the single game-state subscription that ScreenResultBehaviour creates on start
 * and disposes on destroy.
 */
using System;
using Wellano;

namespace Braver.ScreenResult {
	public class ScreenResult: ScreenDomain<ScreenResultBehaviour> {
		//--------------------------------------------------
		// フィールド
		//--------------------------------------------------
		public IDisposable unsubscribeObserve;

		//====================================================================================================
		// コンストラクタ: ScreenResult
		//----------------------------------------------------------------------------------------------------
		// 引　数: 1)behaviour=behaviour
		//====================================================================================================
		public ScreenResult( ISemiSingletonBehaviour behaviour ): base( behaviour ) {
		}
	}
}
