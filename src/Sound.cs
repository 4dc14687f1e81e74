/// <summary>
/// Sound effect and music IDs, with None as the zero default.
/// </summary>
public enum Sound
{
  None,

  UIButtonYes,
  UIAppearStar,
  UIAppearComplete,

  IngameBGM,
  IngameBreakBlock,
  IngameFire,
  IngamePlayerDeath,
}
