/*
 * Piece-layer domain that adds the IPieceDomain marker and otherwise leaves everything to
 * SemiSingletonDomain.
 */
namespace Wellano
{
	public abstract class PieceDomain<T> : SemiSingletonDomain<T>, IPieceDomain where T : IPieceBehaviour
	{
		protected PieceDomain(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
	}
}
