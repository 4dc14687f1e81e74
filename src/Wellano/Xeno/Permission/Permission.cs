/*
 * Static facade over a PermissionDriver. Each call first makes sure a driver exists, creating an
 * EditorPermissionDriver if the public permissionDriver field is null. A driver assigned to that
 * field is used from then on; if one is assigned before the first call, the editor driver is never
 * created.
 */
using Wellano.Xeno.Permission;

namespace Wellano.Xeno.Permission {
    public static class Permission {
        public static PermissionDriver permissionDriver;

        private static void CheckDriver() {
            if (permissionDriver == null) {
                permissionDriver = new EditorPermissionDriver();
            }
        }

        public static void Open() {
            CheckDriver();
            permissionDriver.Open();
        }

        public static PermissionState Check(PermissionType permissionType) {
            CheckDriver();
            return permissionDriver.Check(permissionType);
        }

        public static PermissionState Request(PermissionType permissionType) {
            CheckDriver();
            return permissionDriver.Request(permissionType);
        }
    }

}
