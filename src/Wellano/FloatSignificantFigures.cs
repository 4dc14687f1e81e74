/*
 * Rounds a float to n significant figures by scaling the kept digits to the left of the decimal
 * point, rounding, and scaling back.
 */
using System;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// 浮動小数点数の有効桁数に関する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class FloatSignificantFigures
    {
        /// <summary>
        /// <see cref="float"/> の値に有効桁数を適用したものを返します.
        /// </summary>
        /// <param name="num">元になる値.</param>
        /// <param name="n">有効数字の桁数.</param>
        /// <returns>有効桁数を適用した値.</returns>
        public static float RoundToSignificantFigures(this float num, int n)
        {
            if (num.IsZero())
                return num;
            // d counts the digits before the decimal point. For example, 1234.5 with n = 2 gives d
            // = 4, then 1234.5/100 = 12.345, which rounds to 12, and 12×100 = 1200.
            int d = (int)Math.Floor(Math.Log10(Math.Abs(num))) + 1;

            if (n < 1)
                return num;

            num /= (float)Math.Pow(10, d - n);
            num = (int)Math.Round(num);
            num *= (float)Math.Pow(10, d - n);
            return num;
        }
    }
}
