/*
 * Collision reactions for the player, chosen per state. In both the fire and move states, touching
 * an object tagged Bullet fails the game.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame.Player
{
  public abstract class UCollision : UnitUseCase<Player>
  {
    public abstract void Collision(GameObject obj);
  }


  public class UCollisionInFire : UCollision
  {
    public override void Collision(GameObject obj)
    {
      if (obj.CompareTag("Bullet")) Core.Get<ContentGame>().Get<UFinishGame>().Failed();
    }
  }


  public class UCollisionInMove : UCollision
  {
    public override void Collision(GameObject obj)
    {
      if (obj.CompareTag("Bullet")) Core.Get<ContentGame>().Get<UFinishGame>().Failed();
    }
  }
}
