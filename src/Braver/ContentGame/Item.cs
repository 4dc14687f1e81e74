/*
 * Base for item parts on the game content; every lifecycle hook is empty, so all behaviour comes
 * from subclasses.
 */
using System.Collections;
using Wellano;
using UnityEngine;

namespace Braver.ContentGame {
  public abstract class Item : PartBehaviour<ContentGame> {
    protected override void AwakePart() { }

    protected override IEnumerator WarmUpPart() {
      yield break;
    }

    protected override void StartPart() { }

    protected override void OnDestroyPart() { }
  }
}
