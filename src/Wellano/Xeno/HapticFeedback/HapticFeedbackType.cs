/*
 * Haptic feedback kinds: notifications, impact strengths and selection.
 */
namespace Wellano.Xeno.HapticFeedback
{
  public enum HapticFeedbackType
  {
    Warning,
    Error,
    Success,
    Light,
    Medium,
    Heavy,
    Selection,
  }
}
