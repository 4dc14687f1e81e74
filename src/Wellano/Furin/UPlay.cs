/*
 * Plays sounds on AudioSources added to the behaviour's game object. BGM uses one dedicated
 * looping source, while effects reuse an idle non-BGM source or add a new one, so new sources are
 * added only when every existing one is busy. Every source goes into audioSourceList with the
 * current mute flag, which is how UMute reaches them all.
 */
using UnityEngine;

namespace Wellano.Furin
{
    /// <summary>
    /// サウンドを鳴らすユースケースです.
    /// </summary>
    public class UPlay : UnitUseCase<Furin>
    {
        /// <summary>
        /// BGM をループで鳴らします. 同じ BGM が鳴っていればそのままにします.
        /// </summary>
        /// <param name="sound">鳴らすサウンド.</param>
        public void PlayBGM(Sound sound)
        {
            // Clips come from ULoad's cache, so the same Sound gives the same clip and the clip
            // comparison below can match.
            AudioClip clip = domain.Get<ULoad>().Load(sound);

            // The first call creates the BGM source. Later calls return early only when the same
            // clip is still playing, so a stopped or different BGM starts again from the
            // beginning.
            if (domain.audioSourceBGM == null)
            {
                domain.audioSourceBGM = CreateAudioSource();
            }
            else if (domain.audioSourceBGM.clip == clip && domain.audioSourceBGM.isPlaying)
            {
                return;
            }

            domain.audioSourceBGM.clip = clip;
            domain.audioSourceBGM.loop = true;
            domain.audioSourceBGM.Play();
        }

        /// <summary>
        /// 効果音を鳴らします.
        /// </summary>
        /// <param name="sound">鳴らすサウンド.</param>
        /// <param name="volume">音量.</param>
        /// <param name="loop">ループする場合は <see langword="true"/>.</param>
        /// <returns>鳴らしている効果音のハンドラ.</returns>
        public SoundHandler PlaySE(Sound sound, float volume = 1f, bool loop = false)
        {
            // The BGM source is skipped even when idle, so effects never take it; the first idle
            // source in list order is reused.
            AudioSource audioSource = domain.audioSourceList.Find(source => source != domain.audioSourceBGM && !source.isPlaying);

            if (audioSource == null)
            {
                audioSource = CreateAudioSource();
            }

            // Clip, volume and loop are set every time, because a reused source still holds the
            // settings of its earlier effect.
            audioSource.clip = domain.Get<ULoad>().Load(sound);
            audioSource.volume = volume;
            audioSource.loop = loop;
            audioSource.Play();
            return new SoundHandler(audioSource);
        }

        private AudioSource CreateAudioSource()
        {
            AudioSource audioSource = domain.Behaviour.gameObject.AddComponent<AudioSource>();
            // A new source copies the current mute flag, so a sound started while muted stays
            // silent.
            audioSource.mute = domain.isMute;
            domain.audioSourceList.Add(audioSource);
            return audioSource;
        }
    }
}
