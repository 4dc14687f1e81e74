/*
 * Maps the shared game-content state onto the game screen: the Game state shows it, and the top,
 * result and tutorial states hide it. Entering the show state reports a stage play to analytics.
 */
using Wellano;

namespace Braver.ScreenGame {
  public class ScreenGameStateHide : UnitState<ScreenGame> {
    public override void Enter() { }

    public override void Exit() { }
  }

  public class ScreenGameStateShow : UnitState<ScreenGame> {
    public override void Enter() {
      var analyticsEvent   = Core.GetAO<AnalyticsEvent>();
      var stageManagement  = Core.GetAO<StageManagement>();
      // The stage is 0-based here but reported 1-based, so currentStageNo 0 is sent as stage 1.
      analyticsEvent.PlayStage(stageManagement.currentStageNo + 1);
    }

    public override void Exit() { }
  }

  public class UObserveContentGameState : Braver.UObserveContentGameState<ScreenGame> {
    protected override void ChangeToTop() {
      domain.RequestNextState(() => new ScreenGameStateHide());
    }

    protected override void ChangeToGame() {
      domain.RequestNextState(() => new ScreenGameStateShow());
    }

    protected override void ChangeToResult() {
      domain.RequestNextState(() => new ScreenGameStateHide());
    }

    protected override void ChangeToTutorial() {
      domain.RequestNextState(() => new ScreenGameStateHide());
    }
  }
}
