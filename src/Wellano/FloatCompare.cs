using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="float"/> 型ではなく <see cref="double"/> 型への変換を行わず無損失に比較演算を行える拡張メソッドを定義するクラスです.
    /// </summary>
    /// <remarks>
    /// <list type=">item">
    /// 標準クラスに定義されている <c>==</c> 演算子の定義などの問題から, 拡張メソッドとして定義されています.
    /// </list>
    /// <list type=">item">
    /// <see cref="UnityEngine"/> の <see cref="Vector2.Equals(Vector2)"/> の内部実装と同等です.
    /// </list>
    /// </remarks>
    public static class FloatCompare
    {
        /// <summary>
        /// 浮動小数点数の等値演算を行います.
        /// </summary>
        /// <param name="a">演算の左辺.</param>
        /// <param name="b">演算の右辺.</param>
        /// <param name="epsilon">許容する差分.</param>
        /// <inheritdoc cref="FloatCompare"/>
        public static bool SafeEquals(this float a, float b, float epsilon = 0.001f)
        {
            return Mathf.Abs(a - b) <= epsilon;
        }

        /// <summary>
        /// 浮動小数点数がゼロであるか比較を行います.
        /// </summary>
        /// <param name="a">演算の左辺.</param>
        /// <param name="epsilon">許容する差分.</param>
        /// <inheritdoc cref="FloatCompare"/>
        public static bool IsZero(this float a, float epsilon = float.Epsilon)
        {
            return Mathf.Abs(a) < epsilon; // .NET::Mathf.Epsilon は 32 ビット浮動小数点制度におけるイプシロン
        }
    }
}
