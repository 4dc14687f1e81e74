using System;

namespace Wellano
{
    /// <summary>
    /// 汎用的な .NET 標準イベントに代わる、より軽量なイベントクラスです.
    /// </summary>
    /// <typeparam name="TArgs"><see cref="EventArgs"/> を継承した引数の型.</typeparam>
    /// <remarks>
    /// このクラスと関連クラスの設計指針は以下のとおりです.
    /// <list type="bullet">
    /// <item>
    /// システム内で使用されます.
    /// </item>
    /// <item>
    /// .NET の汎用的なイベント機構と同じ見た目で利用できます.
    /// </item>
    /// <item>
    /// 全ての購読解除を <see langword="null"/> 代入で行わないようにします.
    /// </item>
    /// <item>
    /// 個別の購読解除を <see cref="IDisposable"/> でも行えるセマンティクスに相当します.
    /// </item>
    /// </list>
    /// </remarks>
    public class Event<TArgs> where TArgs : EventArgs
    {
        private event EventHandler<TArgs> e;

        #region :: Subscribe
        /// <summary>
        /// <paramref name="handler"/> に記されたメソッドを実行するイベントを登録し、そのイベントの購読解除を行う <see cref="IDisposable"/> オブジェクトを返します.
        /// </summary>
        public IDisposable Subscribe(EventHandler<TArgs> handler)
        {
            e += handler;
            return Unsubscriber.Create(() =>
            {
                Unsubscribe(handler);
                return;
            });
        }

        private void Unsubscribe(EventHandler<TArgs> handler)
        {
            if (e is not null)
            {
                e -= handler;
            }
        }
        #endregion :: Subscribe

        #region :: Invoke
        /// <summary>
        /// 登録された全てのイベントを実行します.
        /// </summary>
        public void Invoke(object sender, TArgs arg)
        {
            if (e is not null)
            {
                e(sender, arg);
            }
        }
        #endregion :: Invoke
    }
}
