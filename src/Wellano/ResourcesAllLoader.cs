using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// ResourcesのLoadを使用してアセットを読み込む全取得のローダーです.
    /// </summary>
    /// <typeparam name="TArray"> 配列の種類 </typeparam>
    /// <typeparam name="T"> 配列内のクラス </typeparam>
    public class ResourcesAllLoader<TArray, T> : BaseLoader<TArray> where TArray : IEnumerable where T : Object
    {
        private TArray asset = default;
        /// <summary>
        /// URLからアセットをロードします.
        /// </summary>
        /// <param name="URL"> 場所 </param>
        /// <returns> コルーチン情報 </returns>
        public override IEnumerator Load(string URL)
        {
            // 読み込み
            object loaded = System.Array.ConvertAll(Resources.LoadAll(URL, typeof(T)), input => (T)input);
            // ConvertAll yields T[], so this holds only when TArray is T[] or an interface T[]
            // implements; with List<T> the field keeps its old value.
            if (loaded is TArray)
            {
                asset = (TArray)loaded;
            }

            // LoadAll is synchronous, so the whole load finishes before the first step returns.
            yield break;
        }
        /// <summary>
        /// ロードしたアセットをキャッシュから削除します.
        /// </summary>
        public override void Unload()
        {
            if (asset != null)
            {
                // Only the reference is dropped; the loaded objects are not unloaded here.
                asset = default;
            }
        }
        /// <summary>
        /// リソースを取得します.
        /// </summary>
        /// <returns> ロードしたアセット </returns>
        public override TArray GetResource()
        {
            return asset;
        }
    }
}
