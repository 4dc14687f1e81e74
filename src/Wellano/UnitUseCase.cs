/*
 * Base use case that casts and stores its domain in Enter; its Exit does nothing.
 */
namespace Wellano
{
	public abstract class UnitUseCase<T> : IUnitUseCase where T : IUnitDomain
	{
		protected T domain;

		public virtual void Enter(IUnitDomain domain)
		{
			this.domain = (T)domain;
		}

		public virtual void Exit()
		{
		}
	}
}
