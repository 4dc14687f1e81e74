/*
 * Orbits the muzzle around the player's position, scaled by Time.deltaTime so the rate is per
 * second rather than per frame.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public class URotateMuzzle : UnitUseCase<Player>
  {
    public void Rotate()
    {
      var behaviour = domain.Behaviour;
      behaviour.transformMuzzle.RotateAround( behaviour.transformPlayer.position, Vector3.back, BraverDef.DEGREES_PER_SECOND_OF_MUZZLE * Time.deltaTime );
    }
  }
}
