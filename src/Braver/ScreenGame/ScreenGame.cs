/*
 * Game screen that follows the game content's state. The boot state registers
 * UObserveContentGameState, and warm-up waits until the IContentGame content has started. Start
 * then subscribes to its state changes and passes each state to that use case. The subscription is
 * kept on the domain and disposed when the screen is destroyed.
 */
using System;
using Wellano;

namespace Braver.ScreenGame {
  public class ScreenGame : ScreenDomain<ScreenGameBehaviour> {
    public IDisposable unsubscribeObserve;

    public ScreenGame(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
  }

  public class ScreenGameBehaviour : ScreenBehaviour<ScreenGameBehaviour, ScreenGame> {
    protected override ScreenGame GenerateDomain() {
      return new ScreenGame(this);
    }

    protected override void AwakeScreen() {
      domain.RequestNextState(() => new ScreenGameStateBoot());
    }

    protected override System.Collections.IEnumerator WarmUpScreen() {
      yield return Core.WaitStart<IContentGame>();
    }

    protected override void StartScreen() {
      domain.unsubscribeObserve = Core.Get<IContentGame>()
                                      .SubscribeUnitState(
                                        (state) => {
                                          domain.Get<UObserveContentGameState>()
                                                .OnChangedState(state);
                                        }
                                      );
    }

    protected override void ReadyScreen() { }

    protected override void OnDestroyScreen() {
      // Disposing ends the subscription, so later state changes no longer reach this screen's use
      // case.
      domain.unsubscribeObserve.Dispose();
    }
  }

  public class ScreenGameStateBoot : UnitState<ScreenGame> {
    public override void Enter() {
      domain.Add(() => new UObserveContentGameState());
    }

    public override void Exit() {
    }
  }
}
