/*
 * While this state runs, Gnosis offers gesture subscription and joystick recognition; both are
 * added on Enter and removed on Exit.
 */
namespace Wellano.Gnosis
{
    /// <summary>
    /// ジェスチャを認識している <see cref="Gnosis"/> を表します.
    /// </summary>
    public class GnosisStateRun : UnitState<Gnosis>
    {
        /// <inheritdoc/>
        public override void Enter()
        {
            domain.Add(() => new USubscribeGesture());
            domain.Add(() => new URecognizeJoystick());
        }

        /// <inheritdoc/>
        public override void Exit()
        {
            domain.Remove<USubscribeGesture>();
            domain.Remove<URecognizeJoystick>();
        }
    }
}
