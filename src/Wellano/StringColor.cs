/*
 * Wraps text in a rich text color tag: each public extension passes its own color name to the
 * private Color helper.
 */
namespace Wellano
{
    /// <summary>
    /// 文字列をリッチテキストの色タグで囲む拡張メソッドを定義するクラスです.
    /// </summary>
    public static class StringColor
    {
        public static string ColorCyan(this string text) => Color(text, "cyan");
        public static string ColorBlue(this string text) => Color(text, "blue");
        public static string ColorAds(this string text) => Color(text, "orange");
        public static string ColorFirebase(this string text) => Color(text, "yellow");
        public static string ColorPermission(this string text) => Color(text, "lime");

        /// <summary>
        /// For example, "OK".ColorCyan() gives &lt;color=cyan&gt;OK&lt;/color&gt;; string.Concat
        /// treats a null text as empty.
        /// </summary>
        private static string Color(string text, string color) => string.Concat("<color=", color, ">", text, "</color>");
    }
}
