/*
 * Semi-singleton layer in which sealed unit hooks pass to semi-singleton hooks. Teardown also
 * removes this type's domain from CoreBehaviour.
 */
using System.Collections;

namespace Wellano
{
	public abstract class SemiSingletonBehaviour<T0, T1> : UnitBehaviour<T0, T1>, ISemiSingletonBehaviour
		where T0 : ISemiSingletonBehaviour
		where T1 : ISemiSingletonDomain
	{
		protected sealed override void AwakeUnit()
		{
			AwakeSemiSingleton();
		}

		protected sealed override IEnumerator WarmUpUnit()
		{
			yield return WarmUpSemiSingleton();
		}

		protected sealed override void StartUnit()
		{
			StartSemiSingleton();
		}

		protected sealed override void OnDestroyUnit()
		{
			OnDestroySemiSingleton();
			// Unregisters only when a CoreBehaviour instance is set.
			if (CoreBehaviour.I != null)
			{
				CoreBehaviour.I.RemoveDomain<T1>();
			}
			CurrentBehaviourState = BehaviourState.None;
		}

		protected abstract void AwakeSemiSingleton();

		protected abstract IEnumerator WarmUpSemiSingleton();

		protected abstract void StartSemiSingleton();

		protected abstract void OnDestroySemiSingleton();
	}
}
