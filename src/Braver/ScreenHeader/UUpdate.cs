/*
 * Per-frame header update during play: it shows the elapsed play time and shrinks star icons away
 * as the time passes the score thresholds. Enter resets the count to three stars, so it must run
 * before Update.
 */
using DG.Tweening;
using Wellano;
using TMPro;
using UnityEngine;

namespace Braver.ScreenHeader {
  public abstract class UUpdate : UnitUseCase<ScreenHeader> {
    public abstract void Update();
  }

  public class UUpdateInGame : UUpdate {
    private int currentScore;

    public override void Enter(IUnitDomain domain) {
      base.Enter(domain);

      // The count starts full, and the loop below only ever decreases it, so stars are only
      // removed here.
      currentScore = 3;
    }

    public override void Update() {
      var behaviour = domain.Behaviour;

      var time = Core.Get<IContentGame>().PlayTime;
      // The "0" format rounds the time to whole seconds.
      behaviour.textTime.SetText($"{time:0}");

      var scoreManagement = Core.GetAO<ScoreManagement>();
      var score           = scoreManagement.CalcScore(time);

      // A loop rather than an if, so a frame that drops from 3 to 1 animates both stars. The index
      // is currentScore - 1, so losing the third star scales goStars[2].
      while (score < currentScore) {
        behaviour.goStars[currentScore - 1]
                 .transform
                 .DOScale(0, 0.3f)
                 .SetEase(Ease.OutSine);

        --currentScore;
      }
    }
  }
}
