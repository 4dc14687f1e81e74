/*
 * Joystick handling per player state. In Fire, a gesture that begins off the UI stores its world
 * position and switches to Move. In Move, each ongoing event pushes the rigidbody along the
 * finger's motion, and the gesture's end returns to Fire. Touches over UI are ignored in both.
 */
using Wellano;
using Wellano.Gnosis;
using Wellano.Mies;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public abstract class UJoystick : UnitUseCase<Player>
  {
    public abstract void Joystick( GestureEventArgs args);
  }


  public class UJoystickInFire : UJoystick
  {
    public override void Joystick(GestureEventArgs args)
    {
      if (MiesDef.IsPointerOverUI(args.pointers[0].ScreenPosition))
      {
        return;
      }

      if (args.gestureState == GestureState.Begin)
      {
        domain.previousJoystickPosition = Camera.main.ScreenToWorldPoint(args.pointers[0].ScreenPosition);
        domain.RequestNextState(()=>(new PlayerStateMove()));
      }
    }
  }


  public class UJoystickInMove : UJoystick
  {
    public override void Joystick(GestureEventArgs args)
    {
      if (MiesDef.IsPointerOverUI(args.pointers[0].ScreenPosition))
      {
        return;
      }

      MoveWithInertia(args);
    }


    void MoveWithInertia(GestureEventArgs args)
    {
      if (args.gestureState == GestureState.Ongoing)
      {
        var position = Camera.main.ScreenToWorldPoint(args.pointers[0].ScreenPosition );
        // Example: a finger that moved 0.5 units right since the last event gives force x = 110,
        // which is clamped to 70.
        Vector2 force = (position - domain.previousJoystickPosition) * 220f;
        force.x = Mathf.Clamp( force.x, -70f, 70f );
        force.y = Mathf.Clamp( force.y, -70f, 70f );

        // Subtracting a small share of the velocity adds light damping; a velocity of 10 lowers
        // the force by 0.01.
        domain.Behaviour.rigidbody2DPlayer.AddForce ( force - domain.Behaviour.rigidbody2DPlayer.velocity *0.001f );

        // Speeds under 0.1 are snapped to zero so the body does not creep.
        if (domain.Behaviour.rigidbody2DPlayer.velocity.magnitude < 0.1f )
        {
          domain.Behaviour.rigidbody2DPlayer.velocity = Vector2.zero;
        }
        
        // Storing the new position makes the next force depend only on the motion since this
        // event.
        domain.previousJoystickPosition = position;
      }

      else if (args.gestureState == GestureState.End)
      {
        domain.previousJoystickPosition = Vector3.zero;
        domain.RequestNextState(()=>(new PlayerStateFire()));
      }

    }
  }
}
