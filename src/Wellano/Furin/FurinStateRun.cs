/*
 * While this state runs, the sound domain offers loading, playing and muting use cases, and
 * leaving the state removes all three.
 */
namespace Wellano.Furin
{
    /// <summary>
    /// サウンドを鳴らせる <see cref="Furin"/> を表します.
    /// </summary>
    public class FurinStateRun : UnitState<Furin>
    {
        /// <inheritdoc/>
        public override void Enter()
        {
            // ULoad is added first; UPlay fetches it from the domain on each play.
            domain.Add(() => new ULoad());
            domain.Add(() => new UPlay());
            domain.Add(() => new UMute());
        }

        /// <inheritdoc/>
        public override void Exit()
        {
            domain.Remove<ULoad>();
            domain.Remove<UPlay>();
            domain.Remove<UMute>();
        }
    }
}
