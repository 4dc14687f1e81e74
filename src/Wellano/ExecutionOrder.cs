using System;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="MonoBehaviour"/> クラスの <c>Awake</c> 及び <c>OnDestroy</c> の実行順序を指定します.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ExecutionOrder : Attribute
    {
        /// <summary>
        /// 設定された実行順の値.
        /// </summary>
        public int Order { get; private set; }

        /// <summary>
        /// 実行順を指定して生成します.
        /// </summary>
        /// <param name="order">実行順序.</param>
        public ExecutionOrder(int order)
        {
            Order = order;
        }
    }
}
