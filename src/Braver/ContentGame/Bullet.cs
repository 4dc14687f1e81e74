/*
 * Bullets are dynamic 2D bodies launched by impulse and paused by saving their direction. They are
 * removed from UManageBullets and destroyed after hitting a block or after a set number of
 * collisions of any kind.
 */
using System.Collections;
using Wellano;
using UnityEngine;

namespace Braver.ContentGame {
  public abstract class Bullet : PartBehaviour<ContentGame> {
    [HideInInspector]
    public Transform         transformBullet;

    [HideInInspector]
    public Rigidbody2D       rigidbody2DBullet;

    [HideInInspector]
    public int               collisionCount;

    protected override void AwakePart() {
      transformBullet = transform;
      rigidbody2DBullet = transformBullet.GetComponent<Rigidbody2D>();
      collisionCount = 0;
    }

    protected override IEnumerator WarmUpPart() {
      yield break;
    }

    protected override void StartPart() { }

    protected override void OnDestroyPart() { }

    private Vector2 cachedDirection;

    public void SetInitForce(Vector3 direction) {
      // Velocity is zeroed first so the launch depends only on direction and BULLET_FORCE, not on
      // earlier motion.
      rigidbody2DBullet.velocity = Vector2.zero;
      rigidbody2DBullet.AddForce(direction * BraverDef.BULLET_FORCE, ForceMode2D.Impulse);
    }

    public void StartToMove() {
      rigidbody2DBullet.velocity = Vector2.zero;
      // Relaunches along the direction saved by StopToMove; without a prior StopToMove that
      // direction is the zero vector and the bullet stays still.
      rigidbody2DBullet.AddForce(cachedDirection * BraverDef.BULLET_FORCE, ForceMode2D.Impulse);
    }

    public void StopToMove() {
      cachedDirection            = rigidbody2DBullet.velocity.normalized;
      rigidbody2DBullet.velocity = Vector2.zero;
    }
  }

  public class NormalBullet : Bullet {
    public void OnCollisionEnter2D(Collision2D collision) {
      // Every contact counts here, whatever it hits, and this limit is checked before the block
      // test.
      ++collisionCount;

      if (BraverDef.NUM_OF_TIMES_BULLET_BREAKS <= collisionCount) {
        domain.Get<UManageBullets>().Remove(this);
        Destroy(gameObject);
        return;
      }

      var target = collision.transform;
      var isHitTargetIsBlock = target.CompareTag("Block");

      if (isHitTargetIsBlock) {
        domain.Get<UManageBullets>().Remove(this);
        Destroy(gameObject);
      }
    }
  }
}
