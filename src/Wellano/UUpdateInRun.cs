namespace Wellano
{
    /// <summary>
    /// <see cref="OrchestraStateRun"/> で使用される受信ユースケースです.
    /// </summary>
    public class UUpdateInRun : UUpdate
    {
        /// <inheritdoc/>
        public override void Update()
        {
            domain.Get<UObserveOrientation>().Check();
        }
    }
}
