/*
 * Reports whether an array holds a value by checking whether Array.IndexOf finds it. The
 * comparison uses the element type's default equality.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// <see cref="Array"/> クラスに対する指定された要素の内包情報を簡潔に答える拡張メソッドを定義するクラスです.
    /// </summary>
    public static class ArrayContains
    {
        public static bool Contains(this Array array, System.Object value) => Array.IndexOf(array, value) != -1;
        public static bool Contains<T>(this T[] array, T value) => Array.IndexOf(array, value) != -1;
    }
}
