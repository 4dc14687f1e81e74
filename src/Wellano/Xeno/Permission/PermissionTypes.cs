/*
 * Permission status values, and the permissions that can be requested: only Camera.
 */
namespace Wellano.Xeno.Permission
{
  public enum PermissionState
  {
    NotDetermined,
    Restricted,
    Denied,
    Authorized,
  }


  public enum PermissionType
  {
    Camera,
  }
}
