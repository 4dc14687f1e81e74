/*
 * Component on each level list entry: Setup attaches a click listener that calls Decide with the
 * entry's level, and Decide requests the SelectStage composition.
 */
using UnityEngine;
using Wellano;
using Wellano.Mies;

namespace Braver.ScreenSelectLevel {
	public class LevelItem: MonoBehaviour {
		public ButtonEx buttonDecide;

		public void Setup( int level ) {
			// The lambda captures the level argument, so each instantiated item keeps its own
			// value. Calling Setup twice would add a second listener.
			buttonDecide.OnClick.AddListener( () => {
				Decide( level );
			} );
		}

		//====================================================================================================
		// 関数: Decide
		//----------------------------------------------------------------------------------------------------
		// 概要: レベルを決定する
		//----------------------------------------------------------------------------------------------------
		// 引　数: 1)level=レベル
		//====================================================================================================
		public void Decide( int level ) {
			// The request is the same SelectStage composition whichever level is passed.
			Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition( "SelectStage" );
		}
	}
}
