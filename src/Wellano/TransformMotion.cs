/*
 * Shakes a Transform for a moment: Gura starts a coroutine through Core that, each frame for
 * GURA_TIME seconds, sets the local position to the starting point plus a random X and Y offset of
 * up to GURA_STRENGTH, then puts it back at the start.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Transform"/> クラスを動かす演出の拡張メソッドを定義するクラスです.
    /// </summary>
    public static class TransformMotion
    {
        /// <summary> 揺れる時間 </summary>
        private const float GURA_TIME = 0.3f;
        /// <summary> 揺れの幅 </summary>
        private const float GURA_STRENGTH = 0.1f;

        /// <summary>
        /// 短い時間揺らして, 元の位置に戻します.
        /// </summary>
        /// <param name="transform">揺らす <see cref="Transform"/>.</param>
        public static void Gura(this Transform transform)
        {
            Core.StartCoroutine(() => GuraInternal(transform));
        }

        private static IEnumerator GuraInternal(Transform transform)
        {
            Vector3 origin = transform.localPosition;

            // Time is summed from Time.deltaTime, so at 60 frames a second the 0.3 seconds last
            // about 18 frames.
            for (float elapsed = 0; elapsed < GURA_TIME; elapsed += Time.deltaTime)
            {
                transform.localPosition = origin + new Vector3(Random.Range(-GURA_STRENGTH, GURA_STRENGTH), Random.Range(-GURA_STRENGTH, GURA_STRENGTH), 0);
                yield return null;

                // 揺れている間に破棄された場合は終了します.
                if (transform == null)
                {
                    yield break;
                }
            }

            transform.localPosition = origin;
        }
    }
}
