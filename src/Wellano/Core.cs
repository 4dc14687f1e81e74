using System;
using UnityEngine;
using System.Collections;

namespace Wellano
{
    /// <summary>
    /// フレームワークの基幹システムです.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// 半シングルトンクラスを取得します.
        /// </summary>
        /// <typeparam name="T"> － 指定の型 </typeparam>
        /// <returns> 半シングルトンクラス </returns>
        public static T Get<T>() where T : class, ISemiSingletonPass
        {
            // Every member forwards to CoreBehaviour.I, so the core object must exist before any
            // call. Returns null when no domain is registered for T.
            return CoreBehaviour.I.Get<T>();
        }

        /// <summary>
        /// 半シングルトンが指定の状態になるまで待機します.
        /// </summary>
        /// <typeparam name="T"> － 指定の型 </typeparam>
        /// <returns> 待機しているコールチン </returns>
        public static CustomYieldInstruction WaitWarmUp<T>() where T : class, ISemiSingletonPass
        {
            // The returned wait polls every frame, so it may be created before the domain
            // registers; it never finishes if the domain never appears.
            return CoreBehaviour.I.WaitOver<T>(Wellano.BehaviourState.WarmUp);
        }
        /// <summary>
        /// 半シングルトンが指定の状態になるまで待機します.
        /// </summary>
        /// <typeparam name="T"> － 指定の型 </typeparam>
        /// <returns> 待機しているコールチン </returns>
        public static CustomYieldInstruction WaitStart<T>() where T : class, ISemiSingletonPass
        {
            return CoreBehaviour.I.WaitOver<T>(Wellano.BehaviourState.Start);
        }
        /// <summary>
        /// 半シングルトンが指定の状態になるまで待機します.
        /// </summary>
        /// <typeparam name="T"> － 指定の型 </typeparam>
        /// <returns> 待機しているコールチン </returns>
        public static CustomYieldInstruction WaitReady<T>() where T : class, ISemiSingletonPass
        {
            return CoreBehaviour.I.WaitOver<T>(Wellano.BehaviourState.Ready);
        }
        /// <summary>
        /// 機能の追加を行います.
        /// </summary> 
        /// <typeparam typeparam name="TA"> 追加する機能 </typeparam> 
        /// <param name="generator"> 機能を生成するメソッド </param>
        public static void AddAO<TA>(Func<TA> generator) where TA : IAddOn
        {
            // Throws InvalidOperationException if TA is already registered; the generator is not
            // called in that case.
            CoreBehaviour.I.AddAddOn<TA>(generator);
        }
        /// <summary>
        /// 機能の取得を行います.
        /// </summary> 
        /// <typeparam typeparam name="TA"> 追加する機能 </typeparam> 
        public static TA GetAO<TA>() where TA : IAddOn
        {
            // Throws InvalidOperationException when TA is not registered; check with HasAO first.
            return CoreBehaviour.I.GetAddOn<TA>();
        }
        /// <summary>
        /// 包括している機能を判定します.
        /// </summary>
        /// <typeparam name="TA"> 追加する機能 </typeparam>
        public static bool HasAO<TA>() where TA : IAddOn
        {
            return CoreBehaviour.I.HasAddOn<TA>();
        }
        /// <summary>
        /// 包括している機能を除去を行います.
        /// </summary>
        /// <typeparam name="TA"> 除去する機能 </typeparam>
        public static bool RemoveAO<TA>() where TA : IAddOn
        {
            // Throws KeyNotFoundException when TA is not registered; otherwise calls Exit and
            // returns true.
            return CoreBehaviour.I.RemoveAddOn<TA>();
        }

        /// <summary>
        /// コルーチンをスタートします.
        /// </summary>
        /// <param name="creator"> コルーチンを生成 </param>
        /// <returns> 生成したコルーチン </returns>
        public static CoroutineEx StartCoroutine(Func<IEnumerator> creator)
        {
            CoroutineEx coroutine = CoreBehaviour.I.CreateCoroutineEx(creator);
            // Started before being returned, so calling Start on the result throws
            // InvalidOperationException.
            coroutine.Start();
            return coroutine;
        }

        /// <summary>
        /// オブジェクトプールを作成します.
        /// </summary>
        /// <param name="template"> テンプレートにするオブジェクト </param>
        /// <param name="poolSize"> オブジェクトプールのサイズ </param>
        /// <param name="autoResize"> 自動的にプールオブジェクトを増やす </param>
        /// <returns> 作成したオブジェクトプールのインスタンス </returns>
        public static ObjectPool CreateObjectPool(GameObject template, int poolSize, bool autoResize)
        {
            return CoreBehaviour.I.CreateObjectPool(template, poolSize, autoResize);
        }
    }
}
