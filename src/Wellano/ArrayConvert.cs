/*
 * Thin extension wrappers that map an array element by element into a new array, or copy it into a
 * new List.
 */
using System;
using System.Collections.Generic;

namespace Wellano
{
    /// <summary>
    /// <see cref="Array"/> クラスの値や型を変更して簡潔に返す拡張メソッドを定義するクラスです.
    /// </summary>
    public static class ArrayConvert
    {
        public static TOutput[] ConvertAll<TInput, TOutput>(this TInput[] array, Converter<TInput, TOutput> converter)
            => Array.ConvertAll(array, converter);

        public static List<T> ToList<T>(this T[] array) => new List<T>(array);
    }
}
