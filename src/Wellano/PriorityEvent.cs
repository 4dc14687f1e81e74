using System;
using System.Collections.Generic;

namespace Wellano
{
    /// <summary>
    /// 購読延長に優先度を指定できる機能を備えたイベントクラスです.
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
    public class PriorityEvent<TArgs> where TArgs : EventArgs
    {
        private SortedList<int, Event<TArgs>> wellanoEventSortedList;

        #region :: Commons
        public PriorityEvent()
        {
            wellanoEventSortedList = new SortedList<int, Event<TArgs>>(new DescComparer<int>());
        }
        #endregion :: Commons

        #region :: Subscribe
        public IDisposable Subscribe(EventHandler<TArgs> handler, int priority = 0)
        {
            if (wellanoEventSortedList.ContainsKey(priority))
            {
                return wellanoEventSortedList[priority].Subscribe(handler);
            }

            wellanoEventSortedList.Add(priority, new Event<TArgs>());
            return wellanoEventSortedList[priority].Subscribe(handler);
        }
        #endregion :: Subscribe

        #region :: Invoke
        public void Invoke(object sender, TArgs arg)
        {
            foreach (Event<TArgs> wellanoEvent in wellanoEventSortedList.Values)
            {
                wellanoEvent.Invoke(sender, arg);
            }
        }
        #endregion :: Invoke
    }
}
