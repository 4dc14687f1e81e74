/*
 * Downloads an image from a URL as a Texture2D through UnityWebRequestTexture. Load has to run to
 * completion as a coroutine before GetResource returns the texture, and Unload releases it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Wellano
{
    /// <summary>
    /// URLからTexture2Dを取得するローダーです.
    /// </summary>
    public class TextureLoader : BaseLoader<Texture2D>
    {
        private Texture2D texture2D = null;
        /// <summary>
        /// URLからアセットをロードします.
        /// </summary>
        /// <param name="URL"> 場所 </param>
        /// <returns> コルーチン情報 </returns>
        public override IEnumerator Load(string URL)
        {
            UnityWebRequest www = UnityWebRequestTexture.GetTexture(URL);

            yield return www.SendWebRequest();

            // On a network or HTTP error the field keeps any texture from an earlier load.
            if (!(www.isNetworkError || www.isHttpError))
            {
                texture2D = ((DownloadHandlerTexture)www.downloadHandler).texture;
            }
            www.Dispose();
        }
        /// <summary>
        /// ロードしたアセットをキャッシュから削除します.
        /// </summary>
        public override void Unload()
        {
            if (texture2D != null)
            {
                Resources.UnloadAsset(texture2D);
                // GetResource then returns null until another Load succeeds.
                texture2D = null;
            }
        }
        /// <summary>
        /// リソースを取得します.
        /// </summary>
        /// <returns> ロードしたアセット </returns>
        public override Texture2D GetResource()
        { 
            return texture2D; 
        }
    }
}
