using Wellano;

namespace Braver.ScreenTop
{
  /// <summary>
  /// The top screen only watches the state and adds its request use case.
  /// </summary>
  public interface IContentGame : ISemiSingletonPass
  {
  }
}
