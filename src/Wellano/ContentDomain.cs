/*
 * Content-layer domain that only passes its behaviour on to the PieceDomain constructor.
 */
namespace Wellano
{
	public abstract class ContentDomain<T> : PieceDomain<T> where T : IPieceBehaviour
	{
		protected ContentDomain(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
	}
}
