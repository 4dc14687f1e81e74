/*
 * The handle for one sound effect. It reports Play, FadeOut or Stop and can lower the sound's
 * volume to zero through a Core coroutine, then stop the source and restore its earlier volume.
 */
using System.Collections;
using UnityEngine;

namespace Wellano.Furin
{
    /// <summary>
    /// 鳴らしている効果音を扱うハンドラです.
    /// </summary>
    public class SoundHandler
    {
        private AudioSource audioSource;
        private SoundState state;

        /// <summary>
        /// サウンドの状態です. 鳴り終えたサウンドは <see cref="SoundState.Stop"/> になります.
        /// </summary>
        public SoundState State => state == SoundState.Play && !audioSource.isPlaying ? SoundState.Stop : state;

        public SoundHandler(AudioSource audioSource)
        {
            this.audioSource = audioSource;
            state = SoundState.Play;
        }

        /// <summary>
        /// 指定の時間でフェードアウトして停止します. 0 秒であれば直ちに停止します.
        /// </summary>
        /// <param name="fadeTime">フェードにかける時間.</param>
        public void Stop(float fadeTime)
        {
            // The guard uses State, so a sound that already ended or is fading is left alone, and
            // calling Stop twice starts only one fade.
            if (State != SoundState.Play)
            {
                return;
            }

            state = SoundState.FadeOut;
            Core.StartCoroutine(() => FadeOut(fadeTime));
        }

        private IEnumerator FadeOut(float fadeTime)
        {
            float volume = audioSource.volume;

            for (float elapsed = 0; elapsed < fadeTime; elapsed += Time.deltaTime)
            {
                // The fade is linear, so volume 0.8 with fadeTime 2 gives 0.4 at one second. With
                // fadeTime 0 the loop body never runs and the sound stops at once.
                audioSource.volume = volume * (1f - elapsed / fadeTime);
                yield return null;
            }

            audioSource.Stop();
            // Puts back the volume the source had before the fade.
            audioSource.volume = volume;
            state = SoundState.Stop;
        }
    }
}
