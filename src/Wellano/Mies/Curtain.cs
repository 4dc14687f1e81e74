/*
 * A screen-covering image whose alpha is animated by coroutines. FadeIn enables the image and
 * raises alpha from 0 to 1, and FadeOut lowers it to 0 and then disables it; both step once per
 * frame along the curve. Callers yield on the returned coroutine to wait for the fade to finish.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Wellano.Mies
{
    /// <summary>
    /// 画面を覆い隠すカーテンです.
    /// </summary>
    public class Curtain : MonoBehaviour
    {
        /// <summary> カーテンの画像 </summary>
        public Image imageCurtain;
        /// <summary> フェードの進み方 </summary>
        public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

        /// <summary>
        /// カーテンを閉じます. 0 秒であれば直ちに閉じます.
        /// </summary>
        /// <param name="fadeTime">フェードにかける時間.</param>
        /// <returns>閉じ終わるまでのコルーチン.</returns>
        public IEnumerator FadeIn(float fadeTime)
        {
            // The image is enabled before fading, so the closing cover is visible from the first
            // frame.
            imageCurtain.enabled = true;
            yield return Fade(0f, 1f, fadeTime);
        }

        /// <summary>
        /// カーテンを開けます. 0 秒であれば直ちに開けます.
        /// </summary>
        /// <param name="fadeTime">フェードにかける時間.</param>
        /// <returns>開け終わるまでのコルーチン.</returns>
        public IEnumerator FadeOut(float fadeTime)
        {
            yield return Fade(1f, 0f, fadeTime);
            // The image is disabled only after alpha reaches 0.
            imageCurtain.enabled = false;
        }

        private IEnumerator Fade(float from, float to, float fadeTime)
        {
            // With fadeTime 0 or less the loop is skipped, and only the final SetAlpha runs.
            for (float elapsed = 0; elapsed < fadeTime; elapsed += Time.deltaTime)
            {
                // The curve maps progress to the blend, so with the default linear curve a FadeIn
                // halfway through gives alpha 0.5.
                SetAlpha(from + (to - from) * curve.Evaluate(elapsed / fadeTime));
                yield return null;
            }
            // The last loop step stops before elapsed reaches fadeTime, so this sets the exact end
            // value.
            SetAlpha(to);
        }

        private void SetAlpha(float alpha)
        {
            // Color is a struct, so it is copied, changed and assigned back.
            Color color = imageCurtain.color;
            color.a = alpha;
            imageCurtain.color = color;
        }
    }
}
