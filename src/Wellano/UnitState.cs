/*
 * Base state that casts the domain it is given to T; a domain of the wrong type throws
 * InvalidCastException.
 */
namespace Wellano
{
	public abstract class UnitState<T> : IUnitState where T : IUnitDomain
	{
		public T domain;

		public void SetDomain(IUnitDomain domain)
		{
			this.domain = (T)domain;
		}

		public abstract void Enter();

		public abstract void Exit();
	}
}
