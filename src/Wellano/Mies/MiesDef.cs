/*
 * A UI hit test: it raycasts through the current EventSystem at a screen point and reports whether
 * anything was hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Wellano.Mies
{
    /// <summary>
    /// UI に関する定義と判定です.
    /// </summary>
    public static class MiesDef
    {
        /// <summary>
        /// スクリーン座標に UI があれば <see langword="true"/> を返します.
        /// </summary>
        /// <param name="screenPosition">スクリーン座標.</param>
        public static bool IsPointerOverUI(Vector2 screenPosition)
        {
            EventSystem eventSystem = EventSystem.current;

            if (eventSystem == null)
            {
                // Without a current EventSystem nothing can be hit, so the result is false.
                return false;
            }

            var results = new List<RaycastResult>();
            eventSystem.RaycastAll(new PointerEventData(eventSystem) { position = screenPosition }, results);
            // Any hit counts, whichever raycaster or object produced it.
            return results.Count > 0;
        }
    }
}
