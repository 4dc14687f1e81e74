using System;

namespace Wellano.Gnosis
{
    /// <summary>
    /// ジェスチャのイベントを購読するユースケースです.
    /// </summary>
    public class USubscribeGesture : UnitUseCase<Gnosis>
    {
        /// <summary>
        /// ジェスチャのハンドラを登録し, 購読解除を行う <see cref="IDisposable"/> を返します.
        /// </summary>
        /// <param name="gestureType">ジェスチャの種類.</param>
        /// <param name="priority">優先度. 大きいほど先に呼ばれます.</param>
        /// <param name="handler">登録するハンドラ.</param>
        public IDisposable Subscribe(GestureType gestureType, int priority, EventHandler<GestureEventArgs> handler)
        {
            return domain.gestureEvents[(int)gestureType].Subscribe(handler, priority);
        }
    }
}
