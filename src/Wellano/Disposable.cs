/*
 * A base class that sends both Dispose and the finalizer through one guarded routine, so a
 * subclass only implements managed and unmanaged cleanup.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// Dispose パターンを実装する抽象クラスです.
    /// </summary>
    /// <remarks>
    /// 破棄処理は何度呼ばれても 1 度だけ実行されます.
    /// </remarks>
    public abstract class Disposable : IDisposable
    {
        #region :: CachedField
        private bool isDisposed = false;
        #endregion :: CachedField

        #region :: Dispose
        /// <summary>
        /// リソースを破棄します.
        /// </summary>
        public void Dispose()
        {
            // Explicit disposal passes true so managed objects are released as well;
            // SuppressFinalize then keeps the finalizer from running later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// ファイナライザです.
        /// </summary>
        ~Disposable()
        {
            // The finalizer passes false because other managed objects may already be finalized,
            // so only DisposeUnmanaged runs.
            Dispose(false);
        }

        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (isDisposing)
            {
                DisposeManaged();
            }

            DisposeUnmanaged();
            // The flag is set after cleanup, so if a cleanup method throws, it stays false and a
            // later call repeats the cleanup.
            isDisposed = true;
        }

        /// <summary>
        /// マネージドリソースの破棄処理を行います.
        /// </summary>
        protected abstract void DisposeManaged();

        /// <summary>
        /// アンマネージドリソースの破棄処理を行います.
        /// </summary>
        protected abstract void DisposeUnmanaged();
        #endregion :: Dispose
    }
}
