using System.Collections.Generic;
using UnityEngine;

namespace Wellano.Furin
{
    /// <summary>
    /// サウンドを扱うドメインです.
    /// </summary>
    public class Furin : SemiSingletonDomain<FurinBehaviour>
    {
        /// <summary> 読み込んだクリップ </summary>
        public Dictionary<Sound, AudioClip> clipDict;
        /// <summary> 作成した全ての <see cref="AudioSource"/> </summary>
        public List<AudioSource> audioSourceList;
        /// <summary> BGM を鳴らす <see cref="AudioSource"/> </summary>
        public AudioSource audioSourceBGM;
        /// <summary> ミュート中であれば <see langword="true"/> </summary>
        public bool isMute;

        public Furin(ISemiSingletonBehaviour behaviour) : base(behaviour)
        {
            clipDict = new Dictionary<Sound, AudioClip>();
            audioSourceList = new List<AudioSource>();
            audioSourceBGM = null;
            isMute = false;
        }
    }
}
