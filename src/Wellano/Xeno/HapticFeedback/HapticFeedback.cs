/*
 * Static entry point that callers use to request haptic feedback of a given HapticFeedbackType.
 */
namespace Wellano.Xeno.HapticFeedback {

    public static class HapticFeedback {
        public static void PlayHapticFeedback(HapticFeedbackType type) {
        }
    }
}
