namespace Wellano.Drive
{
    /// <summary>
    /// アセットを読み込める <see cref="Drive"/> を表します.
    /// </summary>
    public class DriveStateRun : UnitState<Drive>
    {
        /// <inheritdoc/>
        public override void Enter()
        {
            domain.Add(() => new ULoad());
        }

        /// <inheritdoc/>
        public override void Exit()
        {
            domain.Remove<ULoad>();
        }
    }
}
