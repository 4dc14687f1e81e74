using System.Collections;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// Resourcesのローダーです.
    /// </summary>
    /// <typeparam name="T"> 読み込むアセットの型 </typeparam>
    public class ResourcesLoader<T> : BaseLoader<T> where T : Object
    {
        private T asset = default;
        /// <summary>
        /// URLからアセットをロードします.
        /// </summary>
        /// <param name="URL"> 場所 </param>
        /// <returns> コルーチン情報 </returns>
        public override IEnumerator Load(string URL)
        {
            ResourceRequest request = Resources.LoadAsync(URL, typeof(T));

            yield return request;

            // request.asset is null when nothing of type T exists at the path, so GetResource then
            // returns null.
            asset = (T)request.asset;
        }
        /// <summary>
        /// ロードしたアセットをキャッシュから削除します.
        /// </summary>
        public override void Unload()
        {
            if (asset != null)
            {
                // UnloadAsset frees the asset for every holder and rejects GameObjects and
                // components, so T must be neither.
                Resources.UnloadAsset(asset);
                asset = default;
            }
        }
        /// <summary>
        /// リソースを取得します.
        /// </summary>
        /// <returns> ロードしたアセット </returns>
        public override T GetResource() 
        { 
            return asset; 
        }
    }
}
