using System;
using System.Collections.Generic;
using UnityEngine;

namespace Wellano.Gnosis
{
    /// <summary>
    /// 画面に触れている 1 つの指です.
    /// </summary>
    public class Pointer
    {
        /// <summary> スクリーン座標の位置 </summary>
        public Vector2 ScreenPosition { get; }

        public Pointer(Vector2 screenPosition)
        {
            ScreenPosition = screenPosition;
        }
    }

    /// <summary>
    /// ジェスチャのイベント引数です.
    /// </summary>
    public class GestureEventArgs : EventArgs
    {
        /// <summary> ジェスチャに関わる指 </summary>
        public IList<Pointer> pointers;
        /// <summary> ジェスチャの段階 </summary>
        public GestureState gestureState;

        public GestureEventArgs(IList<Pointer> pointers, GestureState gestureState)
        {
            this.pointers = pointers;
            this.gestureState = gestureState;
        }
    }
}
