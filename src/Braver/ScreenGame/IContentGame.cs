using Wellano;

namespace Braver.ScreenGame
{
  /// <summary>
  /// The game screen only watches the state.
  /// </summary>
  public interface IContentGame : ISemiSingletonPass
  {
  }
}
