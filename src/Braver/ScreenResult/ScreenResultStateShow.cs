/*
 * Result-screen show state. On Enter it checks whether the game was cleared. On a clear it saves
 * the score for the current stage, unlocks the next stage and plays the reveal sequence: star
 * mask, stars, confetti, completed image and then the buttons. Otherwise it blocks touches for one
 * second and requests the Main composition. In both cases an interstitial ad is requested straight
 * after the coroutine starts. Exit does nothing.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using TMPro;
using Wellano;
using Wellano.Xeno.Ads;
using Wellano.Furin;

namespace Braver.ScreenResult {
	public class ScreenResultStateShow: UnitState<ScreenResult> {
		//====================================================================================================
		// オーバーライド関数: Enter
		//====================================================================================================
		public override void Enter() {
			// Both branches only start a coroutine and return, so the ad request after the if runs
			// in the same call as this check, whichever branch was taken.
			if( Core.Get<IContentGame>().IsGameClear ) {
				// リザルト情報の保存
				Core.GetAO<ScoreManagement>().SaveScore( Core.GetAO<StageManagement>().currentStageNo, Core.Get<IContentGame>().PlayTime );

				// 次ステージを解放する
				Core.GetAO<StageManagement>().OpenNextStage();

				// The score is saved and the next stage opened before the animation starts, so
				// they are already stored even if the screen changes mid-sequence.
				Core.StartCoroutine( () => ShowResult() );
			} else {

				// The not-cleared path shows no result at all and goes back to Main after the
				// delay inside ForcedRetry.
				Core.StartCoroutine( () => ForcedRetry() );
			}

			// 広告を表示する
			Core.GetAO<AdsManagement>().ShowInterstitial();
		}

		//====================================================================================================
		// オーバーライド関数: Exit
		//====================================================================================================
		public override void Exit() {
		}

		//====================================================================================================
		// 関数: ShowResult
		//----------------------------------------------------------------------------------------------------
		// 概要: リザルトを表示する
		//====================================================================================================
		private IEnumerator ShowResult() {
			ScreenResultBehaviour behaviour = domain.Behaviour;

			// 各演出を初期化する
			behaviour.rectTransformImageMaskStar.sizeDelta = new Vector2( 0.0f, 500.0f );
			// Every animated element is reset to size or scale zero before the canvas is shown, so
			// nothing appears at its final size before its tween starts.
			for( int i = 0; i < behaviour.rectTransformStarInners.Length; i++ ) {
				behaviour.rectTransformStarInners[ i ].localScale = Vector3.zero;
			}
			behaviour.rectTransformImageCompleted.localScale = Vector3.zero;
			behaviour.rectTransformButtonNextLevel.localScale = Vector3.zero;
			behaviour.rectTransformButtonRetry.localScale = Vector3.zero;

			// キャンバスを表示する
			domain.Get<USetActiveCanvasRoot>().SetActive( true );

			// レベル情報のお披露目
			behaviour.rectTransformImageMaskStar.DOSizeDelta( new Vector2( 600.0f, 500.0f ), 0.5f ).SetEase( Ease.OutSine );
			// Waits exactly the tween's 0.5 s duration so the stars begin only once the mask has
			// fully opened.
			yield return new WaitForSeconds( 0.5f );

			// ポイント分の星を演出する
			int score = Core.GetAO<ScoreManagement>().CalcScore( Core.Get<IContentGame>().PlayTime );
			// CalcScore turns PlayTime into a star count, and each star index i is used in both
			// star arrays, so both need at least that many entries. For example, with a score of
			// 3, stars 0, 1 and 2 each drop from scale 3 to 1 over 0.5 s and start 0.2 s apart, at
			// 0, 0.2 and 0.4 s.
			for( int i = 0; i < score; i++ ) {
				RectTransform rtf = behaviour.rectTransformStarInners[ i ];
				rtf.localScale = new Vector3( 3.0f, 3.0f, 3.0f );
				rtf.DOScale( 1.0f, 0.5f ).SetEase( Ease.OutQuart );
				behaviour.particleSystemStarInners[ i ].Play();
				Core.Get<Furin>().Get<UPlay>().PlaySE( Sound.UIAppearStar );
				// The 0.2 s wait is shorter than the 0.5 s scale tween, so consecutive stars
				// overlap.
				yield return new WaitForSeconds( 0.2f );
			}

			// 紙吹雪を演出する
			for( int i = 0; i < behaviour.particleSystemConfettiSpray.Length; i++ ) {
				behaviour.particleSystemConfettiSpray[ i ].Play();
			}
			// After the stars, the rest runs on a fixed timeline. The completed image pops 0.1 s
			// after the confetti, the Next Level button starts 0.5 s after that, and Retry follows
			// 0.1 s later, so the last tween begins 0.7 s after the stars end.
			yield return new WaitForSeconds( 0.1f );
			behaviour.rectTransformImageCompleted.localScale = new Vector3( 2.5f, 2.5f, 2.5f );
			// OutBack overshoots slightly past scale 1 before it settles, on the way down from
			// 2.5.
			behaviour.rectTransformImageCompleted.DOScale( 1.0f, 0.3f ).SetEase( Ease.OutBack );
			Core.Get<Furin>().Get<UPlay>().PlaySE( Sound.UIAppearComplete );

			// ボタンを表示する
			yield return new WaitForSeconds( 0.5f );
			behaviour.rectTransformButtonNextLevel.DOScale( 1.0f, 0.3f ).SetEase( Ease.OutSine );
			yield return new WaitForSeconds( 0.1f );
			behaviour.rectTransformButtonRetry.DOScale( 1.0f, 0.3f ).SetEase( Ease.OutSine );
		}

		//====================================================================================================
		// 関数: ForcedRetry
		//----------------------------------------------------------------------------------------------------
		// 概要: タイムオーバーでクリアできなかった場合は、自動でメインへ移行する
		//====================================================================================================
		private IEnumerator ForcedRetry() {
			// Touches are blocked for the whole one-second wait and released only after the
			// composition change has been requested, so no input can start another action in
			// between.
			Orchestra iO = Core.Get<Orchestra>();
			iO.Get<UTouchBlocker>().Enable();
			yield return new WaitForSeconds( 1.0f );
			iO.Get<UConductor>().RequestChangeComposition( "Main" );
			iO.Get<UTouchBlocker>().Disable();
		}
	}
}
