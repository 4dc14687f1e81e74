/*
 * Unity component that creates the Player domain and forwards engine callbacks to it. AwakeUnit
 * requests the boot state. WarmUpUnit waits for ContentGame to warm up. StartUnit subscribes to
 * joystick gestures and requests the wait state. Update, collisions and joystick events are
 * forwarded only when the active state has added the matching use case, so the state decides what
 * each one does.
 */
using System;
using System.Collections;
using Wellano;
using Wellano.Gnosis;
using Wellano.Xeno.HapticFeedback;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public class PlayerBehaviour : UnitBehaviour<PlayerBehaviour, Player>
  {
    [Header("Prefab")]
    public GameObject prefabPlayerDeathEffect;

    [Header("As it is")]
    public Transform transformPlayer;
    public Rigidbody2D rigidbody2DPlayer;
    public Transform transformMuzzle;


    IDisposable unsubscribeJoystick;


    protected override Player GenerateDomain() => new Player(this);


    protected override void AwakeUnit()
    {
      domain.RequestNextState(() => new PlayerStateBoot());
    }


    protected override IEnumerator WarmUpUnit()
    {
      yield return Core.WaitWarmUp<ContentGame>();
    }


    protected override void StartUnit()
    {
      unsubscribeJoystick = Core.Get<Gnosis>().Get<USubscribeGesture>().Subscribe(GestureType.Joystick, 1, (o,e)=>OnJoystick(e) );

      domain.RequestNextState(() => new PlayerStateWait());
    }


    protected override void OnDestroyUnit()
    {
      unsubscribeJoystick.Dispose();
    }


    protected void Update()
    {
      // The Has check matters because some states, such as boot and death, add no update use case
      // at all.
      if (domain.Has<UUpdate>()) domain.Get<UUpdate>().Update();
    }

    protected void OnCollisionEnter2D(Collision2D collision)
    {
      if(domain.Has<UCollision>()) domain.Get<UCollision>().Collision(collision.gameObject);
    }
    


    public void OnJoystick(GestureEventArgs args)
    {
      if (domain.Has<UJoystick>()) domain.Get<UJoystick>().Joystick(args);
    }
  }
}
