/*
 * Player data shared by its states and use cases: last shot time, last joystick position, the
 * looping fire sound and a speed rate set to 1.6.
 */
using Wellano;
using Wellano.Furin;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public class Player : UnitDomain<PlayerBehaviour>
  {
    public Player(IUnitBehaviour behaviour) : base(behaviour)
    {
      speedRate = 1.6f;
    }


    public float previousShootTime;
    public float speedRate;
    public Vector3 previousJoystickPosition;

    public SoundHandler seIngameFire;
  }
}
