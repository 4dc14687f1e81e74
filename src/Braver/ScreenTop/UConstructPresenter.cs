/*
 * Sets up the top screen's opening effect: textStart fades to transparent over one second and
 * back, looping indefinitely with a sine ease.
 */
using UnityEngine;
using Wellano;
using DG.Tweening;

namespace Braver.ScreenTop {
	public class UConstructPresenter: UnitUseCase<ScreenTop> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: 開始した時の演出を設定する
		//====================================================================================================
		public void Construct() {
			// SetLoops(-1) with Yoyo repeats the fade forever, alternating between fading out and
			// fading in, and the tween is not stored.
			ScreenTopBehaviour behaviour = domain.Behaviour;

			// 別途ではないけど、ここに入れておく
			behaviour.textStart.DOFade( 0.0f, 1.0f ).SetLoops( -1, LoopType.Yoyo ).SetEase( Ease.InOutSine );
		}
	}
}
