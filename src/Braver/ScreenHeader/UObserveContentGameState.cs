/*
 * Header screen reaction to game content states: each change to top, game, result or tutorial
 * starts a coroutine that fades the header view out, switches the header to the matching state,
 * then fades it back in.
 */
using System.Collections;
using DG.Tweening;
using Wellano;
using UnityEngine;

namespace Braver.ScreenHeader {
  /// <summary>
  ///   ゲーム画面状態を監視するユースケース
  /// </summary>
  public class UObserveContentGameState : Braver.UObserveContentGameState<ScreenHeader> {
    protected override void ChangeToTop() {
      Core.StartCoroutine(() => ChangeHeaderState(() => new ScreenHeaderStateTop()));
    }

    protected override void ChangeToGame() {
      Core.StartCoroutine(() => ChangeHeaderState(() => new ScreenHeaderStateGame()));
    }

    protected override void ChangeToResult() {
      Core.StartCoroutine(() => ChangeHeaderState(() => new ScreenHeaderStateResult()));
    }

    protected override void ChangeToTutorial() {
      Core.StartCoroutine(() => ChangeHeaderState(() => new ScreenHeaderStateTutorial()));
    }

    public IEnumerator ChangeHeaderState(System.Func<IUnitState> actionRequest) {
      var behaviour = domain.Behaviour;
      var fadeOutTime = 0.2f;
      behaviour.canvasGroupViewArea
               .DOFade(0, fadeOutTime)
               .SetEase(Ease.OutSine);
      // The state switch waits out the 0.2 s fade-out, so it happens while the view is invisible;
      // the fade-in then takes another 0.2 s.
      yield return new WaitForSeconds(fadeOutTime);
      domain.RequestNextState(actionRequest);
      behaviour.canvasGroupViewArea
               .DOFade(1, fadeOutTime)
               .SetEase(Ease.OutSine);
    }
  }
}
