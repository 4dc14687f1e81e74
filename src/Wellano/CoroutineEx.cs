/*
 * Runs a caller-supplied coroutine on an owner MonoBehaviour through a wrapper enumerator that
 * adds pause, stop and state tracking. Start builds the wrapper and hands it to the owner. The
 * wrapper steps the inner enumerator only while state is Running, and while paused it yields a
 * WaitUntil on that same field. Pause and Unpause only flip state, and the wrapper reads it
 * between steps, so a pause takes effect after whatever the current step yielded has finished.
 */
using System;
using UnityEngine;
using System.Collections;

namespace Wellano
{
    /// <summary>
    /// コルーチンを拡張するクラスです.
    /// </summary>
    public class CoroutineEx
    {
        /// <summary> MonoBehaviourを所持するオーナー </summary>
        private MonoBehaviour owner = null;
        /// <summary> コルーチンを生成する関数 </summary>
        private Func<IEnumerator> creator = null;
        /// <summary> コルーチンの型 </summary>
        private CoroutineType type = default;
        /// <summary> コルーチンの状態 </summary>
        private CoroutineState state = CoroutineState.None;
        /// <summary> スタートした時間 </summary>
        private float startTime = 0;
        /// <summary> コルーチンのラッパー </summary>
        private IEnumerator coroutineWrapper = null;
        /// <summary> ポーズをするためのコルーチン条件 </summary>
        private CustomYieldInstruction yieldInstructionPause = null;

        /// <summary>
        /// コンストラクタです.
        /// </summary>
        /// <param name="creator">コルーチンを生成する関数</param>
        /// <param name="owner">ロード中に表示されるための存在するオブジェクト</param>
        public CoroutineEx(Func<IEnumerator> creator, MonoBehaviour owner)
        {
            this.creator = creator;
            this.owner = owner;

            state = CoroutineState.None;

            // Built once and reused for every pause; the lambda reads the live state field, so
            // Unpause or Start lets the wrapper continue at the next check.
            yieldInstructionPause = new WaitUntil(
                () =>
                {
                    return state == CoroutineState.Running;
                }
            );
        }

        /// <summary>
        /// コルーチンを開始します.
        /// </summary>
        public void Start()
        {
            // A wrapper exists from Start until Stop or until the inner enumerator finishes, so a
            // second Start in that span throws.
            if (coroutineWrapper != null)
            {
                throw new InvalidOperationException(CoroutineExDef.ERROR_ALREADY_START_COROUTINE);
            }

            state = CoroutineState.Running;

            coroutineWrapper = CoroutineWrapper();
            // Unity runs the wrapper up to its first yield inside this call, so creator is invoked
            // and startTime set before Start returns.
            owner.StartCoroutine(coroutineWrapper);
        }
        /// <summary>
        /// コルーチンを停止します.
        /// </summary>
        public void Stop()
        {
            if (coroutineWrapper != null)
            {
                if (owner != null)
                {
                    owner.StopCoroutine(coroutineWrapper);
                }

                coroutineWrapper = null;

                state = CoroutineState.None;
            }
        }
        /// <summary>
        /// コルーチンをポーズします.
        /// </summary>
        public void Pause()
        {
            state = CoroutineState.Pause;
        }
        /// <summary>
        /// ポーズを解除します.
        /// </summary>
        public void Unpause()
        {
            state = CoroutineState.Running;
        }
        /// <summary>
        /// コルーチンを再起動します.
        /// </summary>
        public void Restart()
        {

        }

        /// <summary>
        /// コルーチンの状態を取得します.
        /// </summary>
        /// <returns> コルーチン状態</returns>
        public CoroutineState GetState()
        {
            return state;
        }
        /// <summary>
        /// スタートしてからの経過時間を取得します.
        /// </summary>
        /// <returns> 経過時間 </returns>
        public float GetElapsedTime()
        {
            // Uses unscaled time, so time-scale changes don't affect it, and paused spans are
            // counted. Before Start, startTime is 0 and this returns the seconds since the app
            // started.
            return Time.unscaledTime - startTime;
        }

        /// <summary>
        /// コルーチンのラッパーです.
        /// </summary>
        /// <returns>コルーチン情報</returns>
        private IEnumerator CoroutineWrapper()
        {
            var coroutine = creator();

            startTime = Time.unscaledTime;

            while (state != CoroutineState.End)
            {
                if (state == CoroutineState.Running)
                {
                    // 処理を実行します.
                    if (coroutine != null && coroutine.MoveNext())
                    {
                        yield return coroutine.Current;
                    }
                    else
                    {
                        // A null from creator lands here on the first step, ending the coroutine
                        // without yielding anything.
                        state = CoroutineState.End;
                    }
                }
                else
                {
                    yield return yieldInstructionPause;
                }
            }

            coroutineWrapper = null;
        }
    }
}
