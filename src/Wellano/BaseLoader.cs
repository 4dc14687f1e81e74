using System.Collections;
using UnityEngine;

namespace Wellano
{
    /// <summary>
    /// アセットのロードを抽象化したクラスです.
    /// </summary>
    /// <typeparam name="T"> 扱うクラス </typeparam>
    public abstract class BaseLoader<T>
    {
        /// <summary>
        /// URLからアセットをロードします.
        /// </summary>
        /// <param name="URL"> 場所 </param>
        /// <returns> コルーチン情報 </returns>
        public abstract IEnumerator Load(string URL);
        /// <summary>
        /// ロードしたアセットをキャッシュから削除します.
        /// </summary>
        public abstract void Unload();
        /// <summary>
        /// リソースを取得します.
        /// </summary>
        /// <returns> ロードしたアセット </returns>
        public abstract T GetResource();
    }
}
