/*
 * Per-frame update variants for the player. All three rotate the muzzle. Only the fire variant
 * also shoots, creating a bullet once more than PLAYER_SHOOT_INTERVAL_TIME unscaled seconds have
 * passed since the last shot.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public abstract class UUpdate : UnitUseCase<Player>
  {
    public abstract void Update();
  }
  

  public class UUpdateInFire : UUpdate
  {
    public override void Update()
    {
      var behaviour = domain.Behaviour;

      domain.Get<URotateMuzzle>().Rotate();

      // Unscaled time keeps the shot rate independent of Time.timeScale.
      if (Time.unscaledTime - domain.previousShootTime > BraverDef.PLAYER_SHOOT_INTERVAL_TIME)
      {
        var position = behaviour.transformMuzzle.position;
        // The direction points from the player's center out through the muzzle, so shots follow
        // its rotation.
        var direction = (behaviour.transformMuzzle.position - behaviour.transformPlayer.position).normalized;

        Core.Get<ContentGame>().Get<UManageBullets>().Generate(position, direction);

        domain.previousShootTime = Time.unscaledTime;
      }
    }
  }


  public class UUpdateInMove : UUpdate
  {
    public override void Update()
    {
      domain.Get<URotateMuzzle>().Rotate();
    }
  }
  

  public class UUpdateInWait : UUpdate
  {
    public override void Update()
    {
      domain.Get<URotateMuzzle>().Rotate();
    }
  }
}
