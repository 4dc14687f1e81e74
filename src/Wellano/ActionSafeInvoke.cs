/*
 * Runs an Action of zero to three arguments only when the delegate is non-null, so optional
 * callbacks can be fired without a null check at each call site. A null delegate makes every
 * overload do nothing.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// <see cref="Action"/> を <see langword="null"/> 安全に実行する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class ActionSafeInvoke
    {
        public static void SafeInvoke(this Action action)
        {
            // The caller still evaluates the arguments even when the delegate is null and nothing
            // runs.
            if (action != null)
            {
                action();
            }
        }

        public static void SafeInvoke<T1>(this Action<T1> action, T1 t1)
        {
            if (action != null)
            {
                action(t1);
            }
        }

        public static void SafeInvoke<T1, T2>(this Action<T1, T2> action, T1 t1, T2 t2)
        {
            if (action != null)
            {
                action(t1, t2);
            }
        }

        public static void SafeInvoke<T1, T2, T3>(this Action<T1, T2, T3> action, T1 t1, T2 t2, T3 t3)
        {
            if (action != null)
            {
                action(t1, t2, t3);
            }
        }
    }
}
