/*
 * The ContentGame view read by the result screen: outcome and play time.
 */
using Wellano;
using UnityEngine;


namespace Braver.ScreenResult
{
  public interface IContentGame : ISemiSingletonPass
  {
    bool IsGameClear { get; }
    float PlayTime { get; }
  }
}
