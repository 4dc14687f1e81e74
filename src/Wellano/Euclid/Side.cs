/*
 * Relative position result: front, back, or on.
 */
namespace Wellano.Euclid
{
  public enum Side
  {
    Front,
    Back,
    On,
  }
}
