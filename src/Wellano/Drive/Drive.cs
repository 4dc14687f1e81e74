/*
 * The asset-loading domain, which DriveBehaviour constructs with itself as the behaviour.
 */
namespace Wellano.Drive
{
    /// <summary>
    /// アセットの読み込みを扱うドメインです.
    /// </summary>
    public class Drive : SemiSingletonDomain<DriveBehaviour>
    {
        public Drive(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
    }
}
