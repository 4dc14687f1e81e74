/*
 * Reverses an array in place, or shuffles it in place with a Fisher–Yates pass driven by
 * UnityEngine.Random.
 */
using System;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Array"/> クラスの状態を操作する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class ArrayOperation
    {
        public static T[] Reverse<T>(this T[] array)
        {
            // The array is reversed in place, and the same instance is returned rather than a
            // copy.
            Array.Reverse((Array)array);
            return array;
        }

        public static void Shuffle<T>(this T[] array)
        {
            int length = array.Length;

            while (length > 1)
            {
                length--;
                // The integer upper bound of Random.Range is exclusive, so length + 1 lets an
                // element stay where it is. For example, with 3 items the first pick is from 0..2.
                int index = UnityEngine.Random.Range(0, length + 1);
                T temp = array[index];
                array[index] = array[length];
                array[length] = temp;
            }
        }
    }
}
