/*
 * Component on each stage list entry. Setup wires the click, shows a one-based stage number,
 * lights as many star objects as the saved score for that stage, and locks entries beyond
 * StageManagement's maxStageNo. Decide stores the chosen stage and requests the Main composition.
 */
using UnityEngine;
using TMPro;
using Wellano;
using Wellano.Mies;

namespace Braver.ScreenSelectStage {
	public class StageItem: MonoBehaviour {
		public GameObject goLockSet;
		public GameObject[] goStars;
		public TextMeshProUGUI textStageNo;
		public ButtonEx buttonDecide;

		public void Setup( int stageNo ) {
			buttonDecide.OnClick.AddListener( () => {
				Decide( stageNo );
			} );

			// stageNo is zero-based, but the label is one-based and padded to three digits: 0
			// shows 001 and 11 shows 012, while 1000 would show all four digits.
			textStageNo.SetText( ( stageNo + 1 ).ToString( "000" ) );

			int star = Core.GetAO<ScoreManagement>().LoadScore( stageNo );

			// Stars up to the saved count are on and the rest are off. For example, a score of 2
			// with three star objects lights stars 0 and 1 and hides star 2; a score of 0 hides
			// all of them.
			for( int i = 0; i < goStars.Length; i++ ) {
				if( i < star ) {
					goStars[ i ].SetActive( true );
				} else {
					goStars[ i ].SetActive( false );
				}
			}
			
			// The comparison is strict, so the stage equal to maxStageNo stays open and only later
			// stages are locked. A locked entry also turns off its ButtonEx component.
			if( stageNo > Core.GetAO<StageManagement>().maxStageNo ) {
				goLockSet.SetActive( true );
				buttonDecide.enabled = false;
			} else {
				goLockSet.SetActive( false );
			}
		}

		//====================================================================================================
		// 関数: Decide
		//----------------------------------------------------------------------------------------------------
		// 概要: ステージを決定する
		//----------------------------------------------------------------------------------------------------
		// 引　数: 1)stageNo=ステージNo
		//====================================================================================================
		public void Decide( int stageNo ) {
			// ステージを登録してゲームへ推移
			Core.GetAO<StageManagement>().SetStageNo( stageNo );
			// The stage number is stored before the composition change is requested, so Main reads
			// the chosen stage.
			Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition( "Main" );
		}
	}
}
