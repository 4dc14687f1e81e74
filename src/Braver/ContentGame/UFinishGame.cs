/*
 * Ends a game as cleared or failed. It records the outcome, moves ContentGame to its result state,
 * and sets the player to wait or to death. Failure also applies TransformMotion.Gura to the game
 * camera.
 */
using Wellano;


namespace Braver.ContentGame
{
  public class UFinishGame : UnitUseCase<ContentGame>
  {
    public void Clear()
    {
      domain.isGameClear = true;

      domain.RequestNextState(() => new ContentGameStateResult());
      domain.player.RequestNextState(() => new Player.PlayerStateWait());
    }

    public void Failed()
    {
      domain.isGameClear = false;

      domain.RequestNextState(() => new ContentGameStateResult());
      domain.player.RequestNextState(() => new Player.PlayerStateDeath());

      TransformMotion.Gura(domain.Behaviour.cameraGame.transform);
    }
  }
}
