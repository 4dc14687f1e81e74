/*
 * An item that removes itself when any collider enters its trigger.
 */
using Wellano;
using UnityEngine;

namespace Braver.ContentGame {
  public class PierceBulletItem : Item {
    private void OnTriggerEnter2D(Collider2D collision) {
      Destroy(gameObject);
    }
  }
}
