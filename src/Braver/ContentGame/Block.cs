/*
 * Block parts of the game content that react only to objects tagged Bullet. A normal block loses
 * one hit point per hit and breaks with a sound, haptics, an effect and a shrink, a rocket block
 * clears every other block in its column or row, and a bomb block clears every other block within
 * its radius. Each removed block goes through UReduceBlocks.Reduce before being destroyed, and the
 * area effects sweep the domain's shared blocks list.
 */
using System.Collections;
using DG.Tweening;
using Wellano;
using UnityEngine;

namespace Braver.ContentGame {
  /// <summary>
  /// Base for blocks: AwakePart caches the object, its transform and its 2D collider for
  /// subclasses; the other lifecycle hooks do nothing.
  /// </summary>
  public abstract class Block : PartBehaviour<ContentGame> {
    protected GameObject    goBlock;
    protected Transform     transformBlock;
    protected Collider2D    colliderBlock;

    protected override void AwakePart() {
      goBlock = gameObject;
      transformBlock = goBlock.transform;
      colliderBlock = goBlock.GetComponent<Collider2D>();
    }

    protected override IEnumerator WarmUpPart() {
      yield break;
    }

    protected override void StartPart() { }

    protected override void OnDestroyPart() { }
  }

  public class NormalBlock : Block {
    private const float BREAK_ANIMATION_TIME = 0.2f;

    public GameObject prefabEffectBreakBlock;
    public Sprite[]   sprites;
    public int        hp;

    /// <summary>
    ///   弾に当たれば壊れる
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {
      var target = collision.gameObject;

      if (!target.CompareTag("Bullet")) {
        return;
      }

      // With hp 3, hits leave 2 and then 1, showing sprites[1] and then sprites[0], and the third
      // hit reaches 0 and breaks the block, so sprites[i] is the look for i + 1 points left.
      --hp;

      if (hp <= 0) {
        Core.StartCoroutine(() => Break());
      } else {
        var spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = sprites[hp - 1];
      }
    }

    private IEnumerator Break() {
      Core.Get<Wellano.Furin.Furin>()
          .Get<Wellano.Furin.UPlay>()
          .PlaySE(Sound.IngameBreakBlock);
      Wellano.Xeno.HapticFeedback.HapticFeedback.PlayHapticFeedback(
        Wellano.Xeno.HapticFeedback.HapticFeedbackType.Light);

      var effectPos = transformBlock.position;
      effectPos.z = -1;
      Instantiate(
        prefabEffectBreakBlock,
        effectPos,
        Quaternion.identity);

      transformBlock.DOScale(0, BREAK_ANIMATION_TIME)
                    .SetEase(Ease.InOutCirc);

      domain.Get<UReduceBlocks>()
             .Reduce(goBlock);
      // The collider goes off before the wait, so bullets meeting the shrinking block can no
      // longer lower hp and start Break again; the object is destroyed only after the 0.2 s
      // shrink.
      colliderBlock.enabled = false;
      yield return new WaitForSeconds(BREAK_ANIMATION_TIME);
      Destroy(goBlock);
    }
  }

  public class RocketBlock : Block {
    private static readonly float range = 0.3f;

    public RocketCategory category;

    private void OnCollisionEnter2D(Collision2D collision) {
      var target = collision.gameObject;

      if (!target.CompareTag("Bullet")) {
        return;
      }

      if (category == RocketCategory.Column) {
        FireColumn();
      } else {
        FireRow();
      }

      domain.Get<UReduceBlocks>()
             .Reduce(gameObject);
      Destroy(gameObject);
    }

    private void FireColumn() {
      var blocks = domain.blocks;
      var pos    = transform.position;

      for (var i = blocks.Count - 1; 0 <= i; --i) {
        var block = blocks[i];
        if (block == gameObject) {
          continue;
        }

        // A block is in the column when its x is within range of the rocket's x, edges included: a
        // rocket at x 1.0 clears blocks from 0.7 to 1.3. Cleared blocks are only reduced and
        // destroyed, so a rocket or bomb among them fires no effect of its own.
        if (!(Mathf.Abs(block.transform.position.x - pos.x) <= range)) {
          continue;
        }

        domain.Get<UReduceBlocks>().Reduce(block);
        Destroy(block);
      }
    }

    private void FireRow() {
      var blocks = domain.blocks;
      var pos    = transform.position;

      for (var i = blocks.Count - 1; 0 <= i; --i) {
        var block = blocks[i];
        if (block == gameObject) {
          continue;
        }

        if (!(Mathf.Abs(block.transform.position.y - pos.y) <= range)) {
          continue;
        }

        domain.Get<UReduceBlocks>().Reduce(block);
        Destroy(block);
      }
    }
  }

  public class BombBlock : Block {
    public float radius;

    private void OnCollisionEnter2D(Collision2D collision) {
      if (!collision.gameObject.CompareTag("Bullet")) {
        return;
      }
      Explode();

      domain.Get<UReduceBlocks>()
             .Reduce(gameObject);
      Destroy(gameObject);
    }

    private void Explode() {
      var blocks = domain.blocks;
      var bombBlockPos = transform.position;
      bombBlockPos.z = 0;

      // リストの最後尾から前方へ向かってループする
      for (var i = blocks.Count - 1; 0 <= i; --i) {
        var target = blocks[i];
        if (target == gameObject) {
          continue;
        }

        var otherBlockPos = target.transform.position;
        otherBlockPos.z = 0;

        // Both z values are zeroed so only the x-y distance counts; with radius 1, a block offset
        // by (0.6, 0.8) sits exactly at 1 and is still cleared.
        if (!(Vector3.Distance(bombBlockPos, otherBlockPos) <= radius)) {
          continue;
        }

        domain.Get<UReduceBlocks>()
              .Reduce(target);
        Destroy(target);
      }
    }
  }
}
