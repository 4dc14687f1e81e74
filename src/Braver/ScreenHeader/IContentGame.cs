/*
 * The ContentGame view used by the header screen, giving elapsed play time.
 */
using Wellano;
using UnityEngine;

namespace Braver.ScreenHeader
{
  public interface IContentGame : ISemiSingletonPass
  {
    float PlayTime { get; }
  }
}
