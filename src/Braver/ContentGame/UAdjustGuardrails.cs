/*
 * A guardrail use case on the game content domain; its Adjust method takes no arguments.
 */
using Wellano;
using UnityEngine;

namespace Braver.ContentGame {
  public class UAdjustGuardrails : UnitUseCase<ContentGame> {
    public void Adjust() {
    }
  }
}
