using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

namespace Wellano
{
    /// <summary>
    /// Jsonを返してくるUrlからビルドデータを取得するローダーです.
    /// </summary>
    /// <typeparam name="T"> 取得するクラス </typeparam>
    public class NetworkPostJsonLoader<T> : BaseLoader<T> where T : class
    {
        private T asset = default;
        protected byte[] postData = default;

        /// <summary> プロトコル </summary>
        protected string protocol = "POST";
        /// <summary> コンテンツの形式 </summary>
        protected string contentType = "application/json";

        /// <summary>
        /// コンストラクタです.
        /// </summary>
        public NetworkPostJsonLoader(string requestJson)
        {
            // The body is encoded once as UTF-8, matching the JSON content type, and the same
            // bytes are sent on every Load.
            postData = System.Text.Encoding.UTF8.GetBytes(requestJson);
        }
        /// <summary>
        /// URLからアセットをロードします.
        /// </summary>
        /// <param name="URL"> 場所 </param>
        /// <returns> コルーチン情報 </returns>
        public override IEnumerator Load(string URL)
        {
            // protocol and contentType are read here, so a subclass must set them before Load
            // starts.
            UnityWebRequest request = new UnityWebRequest(URL, protocol);

            request.uploadHandler = new UploadHandlerRaw(postData);
            request.downloadHandler = new DownloadHandlerBuffer();

            request.SetRequestHeader("Content-Type", contentType);

            yield return request.SendWebRequest();

            // On a network or HTTP error the asset keeps its previous value; JSON fields missing
            // from the body keep T's defaults.
            if (!(request.isNetworkError || request.isHttpError))
            {
                asset = JsonUtility.FromJson<T>(request.downloadHandler.text);
            }
            request.Dispose();

            yield break;
        }
        /// <summary>
        /// ロードしたアセットをキャッシュから削除します.
        /// </summary>
        public override void Unload()
        {
            asset = default;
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
