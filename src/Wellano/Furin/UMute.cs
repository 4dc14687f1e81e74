namespace Wellano.Furin
{
    /// <summary>
    /// 全てのサウンドのミュートを切り替えるユースケースです.
    /// </summary>
    public class UMute : UnitUseCase<Furin>
    {
        /// <summary>
        /// ミュート中であれば <see langword="true"/> を返します.
        /// </summary>
        public bool IsMute => domain.isMute;

        /// <summary>
        /// ミュートを切り替えます. 以後に鳴らすサウンドにも適用されます.
        /// </summary>
        /// <param name="isMute">ミュートする場合は <see langword="true"/>.</param>
        public void Mute(bool isMute)
        {
            domain.isMute = isMute;

            foreach (var audioSource in domain.audioSourceList)
            {
                audioSource.mute = isMute;
            }
        }
    }
}
