/*
 * An extension that lets any array, even a null reference, be tested for having no elements in one
 * call.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// <see cref="Array"/> クラスの状態を簡潔に判定する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class ArrayCondition
    {
        public static bool IsNullOrEmpty(this Array array) => array == null || array.Length == 0;
    }
}
