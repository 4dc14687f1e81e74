/*
 * Carries the header screen's domain state: it hands the behaviour to the ScreenDomain base and
 * holds one Action, unsubscribeObserve, into which ScreenHeaderBehaviour chains subscription
 * Dispose calls and which it invokes on destroy to end them together.
 */
using System;
using Wellano;

namespace Braver.ScreenHeader {
	public class ScreenHeader: ScreenDomain<ScreenHeaderBehaviour> {
		//--------------------------------------------------
		// フィールド
		//--------------------------------------------------
		public Action unsubscribeObserve;

		//====================================================================================================
		// コンストラクタ: ScreenHeader
		//----------------------------------------------------------------------------------------------------
		// 引　数: 1)behaviour=behaviour
		//====================================================================================================
		public ScreenHeader( ISemiSingletonBehaviour behaviour ): base( behaviour ) {
		}
	}
}
