/*
 * Driver that Permission creates when no other driver has been assigned. It reports every
 * permission type as Authorized for both Check and Request.
 */
namespace Wellano.Xeno.Permission {
    public class EditorPermissionDriver : PermissionDriver {
        public override void Open() {
        }

        public override PermissionState Check(PermissionType permissionType) {
            return PermissionState.Authorized;
        }

        public override PermissionState Request(PermissionType permissionType) {
            return PermissionState.Authorized;
        }
    }
}
