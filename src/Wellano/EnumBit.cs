/*
 * Tests, sets and clears flag bits on enum values. Add and remove widen both values to ulong,
 * combine them bitwise, and write the rebuilt enum back through the ref parameter.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// <see cref="Enum"/> クラスのビット演算を含む情報を扱う拡張メソッドを定義するクラスです.
    /// </summary>
    public static class EnumBit
    {
        public static bool HasBit<T>(this Enum self, Enum flag) where T : struct, Enum => self.HasFlag(flag);
        public static void AddBit<T>(this ref T self, T flag) where T : struct, Enum
        {
            ulong selfBits = Convert.ToUInt64(self);

            ulong flagBits = Convert.ToUInt64(flag);

            selfBits |= flagBits;

            self = (T)Enum.ToObject(typeof(T), selfBits);
        }

        public static void RemoveBit<T>(this ref T self, T flag) where T : struct, Enum
        {
            ulong selfBits = Convert.ToUInt64(self);

            ulong flagBits = Convert.ToUInt64(flag);

            // AND with the complement clears only the bits in flag. For example, 0b0110 with
            // 0b0011 removed gives 0b0100.
            selfBits &= ~flagBits;

            self = (T)Enum.ToObject(typeof(T), selfBits);
        }
    }
}
