/*
 * State classes for the player's lifecycle. Most states add use cases on Enter and remove them on
 * Exit, and PlayerBehaviour forwards input only to use cases that exist. Wait only rotates the
 * muzzle. Move adds joystick-driven movement. Fire stops the body, shoots on a timer and plays a
 * looping sound. Death spawns an effect and destroys the player. Tutorial fires briefly, then
 * freezes bullets and reports readiness.
 */
using DG.Tweening;
using Wellano;
using Wellano.Furin;
using Wellano.Xeno.HapticFeedback;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public class PlayerStateBoot : UnitState<Player>
  {
    public override void Enter()
    {
    }
    public override void Exit()
    {
    }
  }


  public class PlayerStateDeath : UnitState<Player>
  {
    public override void Enter()
    {
      var behaviour = domain.Behaviour;

      HapticFeedback.PlayHapticFeedback(HapticFeedbackType.Error);

      var position = behaviour.transformPlayer.position;
      position.z = -1f;
      GameObject.Instantiate(behaviour.prefabPlayerDeathEffect, position, Quaternion.identity);
      Core.Get<Furin>().Get<UPlay>().PlaySE(Sound.IngamePlayerDeath);

      GameObject.Destroy(domain.Behaviour.gameObject);
    }
    public override void Exit()
    {
    }
  }


  public class PlayerStateFire : UnitState<Player>
  {
    /// <summary>
    /// Kept so Exit can kill the scale tween, which loops forever because of SetLoops(-1) and never
    /// ends by itself.
    /// </summary>
    Tween tweenPlayer;


    public override void Enter()
    {
      var behaviour = domain.Behaviour;
      
      // Zeroing velocity drops any inertia left over from Move, so firing starts from rest.
      behaviour.rigidbody2DPlayer.velocity = Vector2.zero;
      domain.Add<UUpdate>(()=>new UUpdateInFire());
      domain.Add<UJoystick>(()=>new UJoystickInFire());
      domain.Add<UCollision>(()=>new UCollisionInFire());
      domain.Add<URotateMuzzle>(()=>new URotateMuzzle());

      // Pulses the scale toward 0.92 and back, 0.1 s each way, with no end.
      tweenPlayer = behaviour.transformPlayer.DOScale(0.92f, 0.1f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
      // The handle is stored on the shared domain so Exit can fade it out over 0.2 s.
      domain.seIngameFire = Core.Get<Furin>().Get<UPlay>().PlaySE(Sound.IngameFire, 1f, true);
    }
    public override void Exit()
    {
      var behaviour = domain.Behaviour;

      domain.seIngameFire?.Stop(0.2f);
      
      domain.Remove<UUpdate>();
      domain.Remove<UCollision>();
      domain.Remove<UJoystick>();
      domain.Remove<URotateMuzzle>();

      // Restores full scale, since the tween may be stopped partway through a pulse.
      behaviour.transformPlayer.localScale = Vector3.one;
      tweenPlayer.Kill();
      tweenPlayer = null;
    }
  }


  public class PlayerStateMove : UnitState<Player>
  {
    /// <summary>
    /// URotateMuzzle is added again because the previous state's Exit removed it.
    /// </summary>
    public override void Enter()
    {
      domain.Add<UUpdate>(()=>new UUpdateInMove());
      domain.Add<UJoystick>(()=>new UJoystickInMove());
      domain.Add<UCollision>(()=>new UCollisionInMove());
      domain.Add<URotateMuzzle>(()=>new URotateMuzzle());
    }
    public override void Exit()
    {
      domain.Remove<UUpdate>();
      domain.Remove<UCollision>();
      domain.Remove<UJoystick>();
      domain.Remove<URotateMuzzle>();
    }
  }


  public class PlayerStateTutorial : UnitState<Player>
  {
    CoroutineEx coroutineTextFire;


    public override void Enter()
    {
      var behaviour = domain.Behaviour;

      behaviour.rigidbody2DPlayer.velocity = Vector2.zero;
      // Reuses the fire update so the player shoots and the muzzle spins, but adds no joystick or
      // collision use case, so input and hits are ignored here.
      domain.Add<UUpdate>(()=>new UUpdateInFire());
      domain.Add<URotateMuzzle>(()=>new URotateMuzzle());

      domain.seIngameFire = Core.Get<Furin>().Get<UPlay>().PlaySE(Sound.IngameFire, 1f, true);

      coroutineTextFire = Core.StartCoroutine(TestFire);
    }
    public override void Exit()
    {
      // Stopping the coroutine keeps TestFire from freezing bullets or reporting readiness after
      // the state has been left.
      coroutineTextFire.Stop();
    }


    /// <summary>
    /// Fires for 0.3 s, then stops shooting and fades the sound, waits 0.3 s more, freezes every
    /// bullet and tells the tutorial screen the player is ready.
    /// </summary>
    public System.Collections.IEnumerator TestFire()
    {
      yield return new WaitForSeconds(0.3f);

      // Exit does not remove these two use cases, so this step is what ends the shooting.
      domain.Remove<UUpdate>();
      domain.Remove<URotateMuzzle>();

      domain.seIngameFire.Stop(0.2f);

      yield return new WaitForSeconds(0.3f);

      Core.Get<ContentGame>().Get<UManageBullets>().Stop();

      Core.Get<Braver.ScreenTutorial.ScreenTutorial>().Get<Braver.ScreenTutorial.UProceedTutorial>().ReadyPlayer();
    }
  }


  public class PlayerStateWait : UnitState<Player>
  {
    public override void Enter()
    {
      domain.Add<URotateMuzzle>(()=>new URotateMuzzle());
      domain.Add<UUpdate>(()=>new UUpdateInWait());
    }
    public override void Exit()
    {
      domain.Remove<URotateMuzzle>();
      domain.Remove<UUpdate>();
    }
  }
}
