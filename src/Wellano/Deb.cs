using System.Diagnostics;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// デバックログを管理する静的クラスです.
    /// </summary>
    public static class Deb
    {
        /// <summary>
        /// デバックログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void Log(object message)
        {
            // Every logging method here carries Conditional, so a call and the evaluation of its
            // arguments are dropped unless the symbol is defined where the call is compiled.
            UnityEngine.Debug.Log(StringColor.ColorCyan(string.Concat("[", GetClassName(), "] ", message)));
        }
        /// <summary>
        /// 情報ログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogInfo(object message)
        {
            UnityEngine.Debug.Log(string.Concat("[", GetClassName(), "] ", message));
        }
        /// <summary>
        /// 警告ログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogWarning(object message)
        {
            UnityEngine.Debug.LogWarning(string.Concat("[", GetClassName(), "] ", message));
        }
        /// <summary>
        /// エラーログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(string.Concat("[", GetClassName(), "] ", message));
        }
        /// <summary>
        /// アサートログです.
        /// </summary>
        /// <param name = "condition"> － 条件 </param> 
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void Assert(bool condition, object message) { }
        /// <summary>
        /// クリアログです.
        /// </summary> 
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void Clear() { }
        /// <summary>
        /// クラス名を取得します.
        /// </summary>
        /// <returns> クラス名 </returns>
        private static string GetClassName()
        {
            // Frame 0 is GetClassName and frame 1 the Deb method, so frame 2 is its caller;
            // GetClassName must be called directly from a public Deb method or the wrong class is
            // named.
            StackFrame sf = new StackFrame(2);
            System.Reflection.MethodBase method = sf.GetMethod();

            return method.ReflectedType.Name;
        }

        /// <summary>
        /// ネットワーク送信ログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogNetworkSend(object message)
        {
            UnityEngine.Debug.Log(StringColor.ColorBlue(string.Concat("[", GetClassName(), "] ", message)));
        }
        /// <summary>
        /// ネットワーク受信ログです.
        /// </summary>
        /// <param name = "message"> － 出力文字列 </param>  
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogNetworkReceive(object message)
        {
            UnityEngine.Debug.Log(string.Concat("[", GetClassName(), "] ", message));
        }

        /// <summary>
        /// Ads and Firebase logs use their own symbols, so they switch on separately from
        /// DEBUG_ENABLE_LOG.
        /// </summary>
        [Conditional("ADS_ENABLE_LOG")]
        public static void LogAds(object message)
        {
            UnityEngine.Debug.Log(StringColor.ColorAds(string.Concat("[", GetClassName(), "] ", message)));
        }
        [Conditional("FIREBASE_ENABLE_LOG")]
        public static void LogFirebase(object message)
        {
            UnityEngine.Debug.Log(StringColor.ColorFirebase(string.Concat("[", GetClassName(), "] ", message)));
        }
        [Conditional("DEBUG_ENABLE_LOG")]
        public static void LogPermission(object message)
        {
            UnityEngine.Debug.Log(StringColor.ColorPermission(string.Concat("[", GetClassName(), "] ", message)));
        }

        /// <summary>
        /// 矢印を描画します.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DrawArrow(Vector3 startPosition, Vector3 endPosition, Color color = default)
        {
            //main line
            UnityEngine.Debug.DrawLine(startPosition, endPosition, color);

            // When both points are equal the direction is zero, so both head lines collapse onto
            // the end point.
            var head = (endPosition - startPosition).normalized;

            // Head lines are the unit direction turned 45 degrees either way about the world Z
            // axis, so each is one unit long whatever the arrow length.
            var left = Quaternion.Euler(0, 0, 45) * head;
            var right = Quaternion.Euler(0, 0, -45) * head;

            //head branch lines
            UnityEngine.Debug.DrawLine(endPosition, endPosition - left, color);
            UnityEngine.Debug.DrawLine(endPosition, endPosition - right, color);
        }
    }
}
