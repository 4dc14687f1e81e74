/*
 * Abstract contract for permission backends: Open, plus Check and Request, each returning a
 * PermissionState for a PermissionType.
 */
namespace Wellano.Xeno.Permission {

    public abstract class PermissionDriver {
        public abstract void Open();
        public abstract PermissionState Check(PermissionType permissionType);
        public abstract PermissionState Request(PermissionType permissionType);
    }
}
