using UnityEngine;

namespace Wellano.Drive
{
    /// <summary>
    /// アセットを読み込むユースケースです.
    /// </summary>
    public class ULoad : UnitUseCase<Drive>
    {
        /// <summary>
        /// Resources からアセットの読み込みを開始します.
        /// </summary>
        /// <typeparam name="T">読み込むアセットの型.</typeparam>
        /// <param name="path">Resources 内のパス.</param>
        /// <returns>読み込みの状態とアセットを持つハンドラ.</returns>
        public ResourceHandler<T> LoadFromResources<T>(string path) where T : Object
        {
            var handler = new ResourceHandler<T>();
            Core.StartCoroutine(() => handler.Load(new ResourcesLoader<T>(), path));
            return handler;
        }
    }
}
