/*
 * Hashes the UTF-8 bytes of the text with MD5 and returns lowercase hex, two characters per byte,
 * so the result is always 32 characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Wellano.Aegis
{
    /// <summary>
    /// ハッシュ値を計算するクラスです.
    /// </summary>
    public static class Hash
    {
        /// <summary>
        /// UTF-8 の文字列から MD5 を計算します.
        /// </summary>
        /// <param name="text">元になる文字列.</param>
        /// <returns>小文字 16 進数のハッシュ値.</returns>
        public static string ComputeMD5(string text)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
            // The capacity is set to the exact output length.
            StringBuilder builder = new StringBuilder(hash.Length * 2);

            foreach (byte b in hash)
            {
                // "x2" pads each byte to two digits, so byte 10 becomes "0a" rather than "a".
                builder.Append(b.ToString("x2"));
            }

            return builder.ToString();
        }
    }
}
