using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// <see cref="Material"/> クラスに関する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class DOTweenMaterial
    {
        /// <summary>
        /// マテリアルの float への補間を行います.
        /// </summary>
        /// <param name="target">対象のマテリアルを指定してください.</param>
        /// <param name="endValue">目標とする float の値を指定してください.</param>
        /// <param name="id">SHaderLab の 参照名から GetHashCode() で生成したプロパティ ID を指定してください.</param>
        /// <param name="duration">持続する時間を指定してください.</param>
        /// <returns>指定した材料を目標値に travel させる Tween を返します.</returns>
        public static Tweener DOFloatOpt(this Material target, float endValue, int id, float duration)
        {
            return DOTween.To(() => target.GetFloat(id), x => target.SetFloat(id, x), endValue, duration)
                .SetTarget(target);
        }

        /// <summary>
        /// マテリアルの Vector への補間を行います.
        /// </summary>
        /// <param name="target">対象のマテリアルを指定してください.</param>
        /// <param name="endValue">目標とする Vector4 の値を指定してください.</param>
        /// <param name="id">SHaderLab の 参照名から GetHashCode() で生成したプロパティ ID を指定してください.</param>
        /// <param name="duration">持続する時間を指定してください.</param>
        /// <returns>指定した材料を目標値に travel させる Tween を返します.</returns>
        public static Tweener DOVectorOpt(this Material target, Vector4 endValue, int id, float duration)
        {
            return DOTween.To(() => target.GetVector(id), x => target.SetVector(id, x), endValue, duration)
                .SetTarget(target);
        }
    }
}
