/*
 * Unit layer. Awake creates the domain through the subclass factory before any unit hook runs.
 * Each LateUpdate runs queued late commands first and then applies any requested state change. A
 * state requested earlier therefore takes effect in this component's next LateUpdate.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
	public abstract class UnitBehaviour<T0, T1> : BaseBehaviour, IUnitBehaviour
		where T0 : IUnitBehaviour
		where T1 : IUnitDomain
	{
		protected T1 domain;

		public IUnitDomain UnitDomain => domain;

		protected sealed override void AwakeInternal()
		{
			domain = GenerateDomain();
			AwakeUnit();
		}

		protected sealed override IEnumerator WarmUpInternal()
		{
			yield return WarmUpUnit();
		}

		protected sealed override void StartInternal()
		{
			StartUnit();
		}

		protected sealed override void OnDestroyInternal()
		{
			OnDestroyUnit();
			// Runs after the subclass teardown and exits the active state, if there is one.
			domain.DestroyState();
		}

		protected virtual void LateUpdate()
		{
			domain.InvokeLateCommand();
			domain.UpdateState();
		}

		protected abstract T1 GenerateDomain();

		protected abstract void AwakeUnit();

		protected abstract IEnumerator WarmUpUnit();

		protected abstract void StartUnit();

		protected abstract void OnDestroyUnit();
	}
}
