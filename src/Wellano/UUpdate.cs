namespace Wellano
{
    /// <summary>
    /// 更新処理を行うユースケースがカプセル化から逃れるために継承する必要があるクラスです.
    /// </summary>
    /// <remarks>
    /// 受光クラスの <c>Update</c> メソッドは唯一直接クラスを指定されてのみ (つまり継承ではなく直接指定されて) 呼び出されます.
    /// </remarks>
    public abstract class UUpdate : UnitUseCase<Orchestra>
    {
        /// <summary>
        /// 更新処理に置き換えられたメソッドです.
        /// </summary>
        public abstract void Update();
    }
}
