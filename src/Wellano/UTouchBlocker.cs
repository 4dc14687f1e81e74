namespace Wellano
{
    /// <summary>
    /// タッチの受付を電子的にブロックします.
    /// </summary>
    /// <remarks>
    /// ブロックされたタッチは "なかったこと" になります.
    /// 物理デバイスのタッチ状態を詐称すること、端末側の処理によって除外してしまいたいイベントのみを除去します.
    /// </remarks>
    public class UTouchBlocker : UnitUseCase<Orchestra>
    {
        public override void Enter(IUnitDomain domain)
        {
            base.Enter(domain);
            Disable();
            DisableUrgent();
        }

        /// <summary>
        /// タッチブロッカを有効にします.
        /// </summary>
        public void Enable()
        {
            domain.Behaviour.imageSystemTouchBlocker.enabled = true;
        }

        /// <summary>
        /// タッチブロッカを無効にします.
        /// </summary>
        public void Disable()
        {
            domain.Behaviour.imageSystemTouchBlocker.enabled = false;
        }

        /// <summary>
        /// 緊急のタッチブロッカを有効にします.
        /// </summary>
        /// <remarks>
        /// 実質何も無い場所にブロッカが配置された場合に使用してください.
        /// </remarks>
        public void EnableUrgent()
        {
            domain.Behaviour.imageUrgentTouchBlocker.enabled = true;
        }

        /// <summary>
        /// 緊急のタッチブロッカを無効にします.
        /// </summary>
        public void DisableUrgent()
        {
            domain.Behaviour.imageUrgentTouchBlocker.enabled = false;
        }
    }
}
