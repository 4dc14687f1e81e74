using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Wellano.Mies
{
    /// <summary>
    /// クリックされると <see cref="OnClick"/> を呼び出すボタンです.
    /// </summary>
    /// <remarks>
    /// クリックは有効かつアクティブな間だけ届きます.
    /// </remarks>
    public class ButtonEx : MonoBehaviour, IPointerClickHandler
    {
        /// <summary> クリックされた時のイベント </summary>
        public UnityEvent OnClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClick.Invoke();
        }
    }
}
