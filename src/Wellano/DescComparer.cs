/*
 * Orders values in descending order by swapping the arguments passed to the type's default
 * comparer.
 */
using System.Collections.Generic;

namespace Wellano
{
    /// <summary>
    /// 逆順を示す Comparer 型です.
    /// </summary>
    public class DescComparer<T> : IComparer<T>
    {
        public int Compare(T a, T b)
        {
            return Comparer<T>.Default.Compare(b, a);
        }
    }
}
