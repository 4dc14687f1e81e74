using System.Collections;
using UnityEngine;

namespace Wellano.Drive
{
    /// <summary>
    /// 読み込み中, あるいは読み込んだアセットを扱うハンドラです.
    /// </summary>
    /// <typeparam name="T">アセットの型.</typeparam>
    public class ResourceHandler<T> where T : class
    {
        /// <summary> 読み込みの状態 </summary>
        public ResourceState State { get; private set; }
        /// <summary> 読み込んだアセット </summary>
        public T Asset { get; private set; }

        /// <summary>
        /// ローダーでアセットを読み込みます.
        /// </summary>
        public IEnumerator Load(BaseLoader<T> loader, string path)
        {
            State = ResourceState.Loading;
            yield return loader.Load(path);
            Asset = loader.GetResource();
            State = ResourceState.Ready;
        }

        /// <summary>
        /// 読み込みが終わるまで待機します.
        /// </summary>
        public CustomYieldInstruction WaitReady()
        {
            return new WaitUntil(() => State == ResourceState.Ready);
        }
    }
}
