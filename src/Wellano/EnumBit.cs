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
            ulong num1 = Convert.ToUInt64(self);

            ulong num2 = Convert.ToUInt64(flag);

            num1 |= num2;

            self = (T)Enum.ToObject(typeof(T), num1);
        }

        public static void RemoveBit<T>(this ref T self, T flag) where T : struct, Enum
        {
            ulong num1 = Convert.ToUInt64(self);

            ulong num2 = Convert.ToUInt64(flag);

            num1 &= ~num2;

            self = (T)Enum.ToObject(typeof(T), num1);
        }
    }
}
