/*
 * Stages of a sound, from waiting and loading to playing, fading out and stopped.
 */
namespace Wellano.Furin
{
  public enum SoundState
  {
    Wait,
    Load,
    Ready,
    Play,
    FadeOut,
    Stop,
  }
}
