using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Transform"/> クラスの位置を簡潔に操作する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class TransformPosition
    {
        /// <summary>
        /// ワールド座標の Y に値を加えます.
        /// </summary>
        /// <param name="transform">対象の <see cref="Transform"/>.</param>
        /// <param name="y">加える値.</param>
        public static void AddPositionY(this Transform transform, float y)
        {
            Vector3 position = transform.position;
            position.y += y;
            transform.position = position;
        }
    }
}
