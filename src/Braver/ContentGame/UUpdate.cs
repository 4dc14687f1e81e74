/*
 * Game update that keeps domain.playTime as the unscaled seconds elapsed since domain.startTime.
 */
using Wellano;
using UnityEngine;


namespace Braver.ContentGame
{
  public abstract class UUpdate : UnitUseCase<ContentGame>
  {
    public abstract void Update();
  }

  
  public class UUpdateInGame : UUpdate
  {
    public override void Update()
    {
      domain.playTime = Time.unscaledTime - domain.startTime;
    }
  }
}
