/*
 * Lifecycle states of a resource, from waiting through ready to unloaded.
 */
namespace Wellano.Drive
{
  public enum ResourceState
  {
    Wait,
    Loading,
    Ready,
    Unloaded,
  }
}
