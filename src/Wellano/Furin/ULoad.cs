using UnityEngine;

namespace Wellano.Furin
{
    /// <summary>
    /// サウンドのクリップを読み込むユースケースです.
    /// </summary>
    public class ULoad : UnitUseCase<Furin>
    {
        /// <summary> クリップを置く Resources のフォルダ </summary>
        public const string PATH_RESOURCES_SOUNDS = "Sounds/";

        /// <summary>
        /// クリップを Resources から読み込みます. 読み込み済みであればそれを返します.
        /// </summary>
        /// <param name="sound">読み込むサウンド.</param>
        public AudioClip Load(Sound sound)
        {
            if (!domain.clipDict.TryGetValue(sound, out AudioClip clip))
            {
                clip = Resources.Load<AudioClip>(PATH_RESOURCES_SOUNDS + sound);
                domain.clipDict.Add(sound, clip);
            }
            return clip;
        }
    }
}
