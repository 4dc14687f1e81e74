/*
 * Shared framework enums for behaviour lifecycle, coroutines, loading, screen resolution and
 * layout, and use case kinds.
 */
namespace Wellano
{
  public enum BehaviourState
  {
    None,
    Awake,
    WarmUp,
    Start,
    Ready,
  }


  public enum CoroutineState
  {
    None,
    Running,
    Pause,
    Unpause,
    End,
  }


  public enum CoroutineType
  {
    Normal,
  }


  public enum LoadingCompositionState
  {
    Unload,
    Accept,
    Loading,
    Loaded,
    Ready,
  }


  public enum ResolutionCategory
  {
    Normal,
    AllScreenDisplay_iOS,
    AllScreenDisplay_Android,
  }


  public enum ScreenAdjustmentCategory
  {
    Height,
    Width,
    Both,
  }


  public enum ScreenExteriorLayout
  {
    /// <summary>
    /// Because Up starts at -2, the values run Up -2, Right -1, Center 0, Left 1, Down 2.
    /// </summary>
    Up = -2,
    Right,
    Center,
    Left,
    Down,
  }


  public enum ScreenInteriorLayout
  {
    /// <summary>
    /// Because Ignore is -1, Header is 0, Center 1 and Footer 2.
    /// </summary>
    Ignore = -1,
    Header,
    Center,
    Footer,
  }


  public enum UseCaseCategory
  {
    Normal,
    WithData,
  }
}
