namespace Wellano.Aegis
{
    /// <summary>
    /// TripleDES の鍵情報を保持するクラスです.
    /// </summary>
    public static class TDES
    {
        /// <summary> 鍵 </summary>
        private static string key;
        /// <summary> 初期化ベクトル </summary>
        private static string iv;

        /// <summary>
        /// 鍵と初期化ベクトルを設定します.
        /// </summary>
        /// <param name="key">鍵.</param>
        /// <param name="iv">初期化ベクトル.</param>
        public static void Init(string key, string iv)
        {
            TDES.key = key;
            TDES.iv = iv;
        }
    }
}
