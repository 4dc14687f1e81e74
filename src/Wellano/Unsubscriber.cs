/*
 * Wraps an unsubscribe action as an IDisposable. Create stores the action, and disposing runs it
 * through the managed-dispose hook. Event.Subscribe hands these objects out, so a handler can be
 * removed by disposing its token.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// 購読解除を行うための <see cref="IDisposable"/> オブジェクトです.
    /// </summary>
    public class Unsubscriber : Disposable
    {
        #region :: CachedField
        private Action unsubscribeMethod;
        #endregion :: CachedField

        #region :: Create
        public static IDisposable Create(Action unsubscribeMethod)
        {
            return new Unsubscriber(unsubscribeMethod);
        }

        private Unsubscriber(Action unsubscribeMethod)
        {
            this.unsubscribeMethod = unsubscribeMethod;
        }
        #endregion :: Create

        #region :: Dispose
        /// <summary>
        /// マネージドリソースの破棄処理を行います.
        /// </summary>
        protected override void DisposeManaged()
        {
            // Runs the captured removal. For an Event token, this detaches the handler that was
            // given to Subscribe.
            unsubscribeMethod();
        }

        /// <summary>
        /// アンマネージドリソースの破棄処理を行います.
        /// </summary>
        protected override void DisposeUnmanaged()
        {
            return;
        }
        #endregion :: Dispose
    }
}
