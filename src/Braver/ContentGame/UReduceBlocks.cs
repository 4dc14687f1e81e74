/*
 * Drops a block from the tracked list and clears the game once none remain.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame
{
  public class UReduceBlocks : UnitUseCase<ContentGame>
  {
    public void Reduce(GameObject block)
    {
      domain.blocks.Remove(block);

      if (domain.blocks.Count <= 0)
      {
        domain.Get<UFinishGame>().Clear();
      }
    }
  }
}
