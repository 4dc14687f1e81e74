/*
 * Opens a dialog by enabling the urgent touch blocker and instantiating the prefab under the
 * urgent transform. Closing only disables that blocker and does not destroy the dialog.
 */
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// カスタマイズ可能なダイアログの管理を行うユースケースです.
    /// </summary>
    public class UManageDialog : UnitUseCase<Orchestra>
    {
        public GameObject CreateDialog(GameObject prefab)
        {
            domain.Get<UTouchBlocker>().EnableUrgent();
            return Object.Instantiate(prefab, domain.Behaviour.transformUrgent);
        }

        public void CloseDialog()
        {
            domain.Get<UTouchBlocker>().DisableUrgent();
        }
    }
}
