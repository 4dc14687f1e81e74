/*
 * Domain that registers itself with CoreBehaviour, under several type keys, when it is
 * constructed.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Wellano
{
	public abstract class SemiSingletonDomain<T> : UnitDomain<T>, ISemiSingletonDomain, ISemiSingletonPass where T : ISemiSingletonBehaviour
	{
		public List<Type> Keys { get; private set; }

		protected SemiSingletonDomain(ISemiSingletonBehaviour behaviour) : base(behaviour)
		{
			CreateKeys();
			// This base constructor runs before any subclass constructor body, so the domain is
			// registered before subclass fields are set.
			CoreBehaviour.I.RegisterDomain(this);
		}

		private void CreateKeys()
		{
			Keys = new List<Type>();
			// Keys are the concrete type plus every implemented interface assignable to
			// CoreDef.BASE_ACCESS_INTERFACE_TYPE, leaving out that base interface itself.
			var keyType = GetType();

			Keys.Add(keyType);

			foreach (var i in GetType().GetInterfaces())
			{
				if (i != CoreDef.BASE_ACCESS_INTERFACE_TYPE && CoreDef.BASE_ACCESS_INTERFACE_TYPE.IsAssignableFrom(i))
				{
					Keys.Add(i);
				}
			}
		}

		public IDisposable SubscribeUnitState(Action<IUnitState> action)
		{
			// Passes on each state ReactiveUnitState emits, and UniRx's ReactiveProperty also
			// pushes the current value at subscription. Disposing the result ends the
			// subscription.
			return ReactiveUnitState.Subscribe(state => action(state));
		}
	}
}
