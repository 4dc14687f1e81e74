/*
 * Lifecycle base for a component that uses a domain owned by another behaviour instead of creating
 * its own.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
	public abstract class PartBehaviour<T> : BaseBehaviour, IPartBehaviour
		where T : ISemiSingletonDomain
	{
		public T domain;

		protected sealed override void AwakeInternal()
		{
			AwakePart();
		}

		protected sealed override IEnumerator WarmUpInternal()
		{
			// The domain is looked up only after the one-frame warm-up delay. WaitUntil then holds
			// WarmUpPart back until the domain's behaviour reports the WarmUp state or a later
			// one.
			domain = CoreBehaviour.I.GetDomain<T>();
			yield return new WaitUntil(() => domain.IUnitBehaviour.FulfillBehaviourState(BehaviourState.WarmUp));
			yield return WarmUpPart();
		}

		protected sealed override void StartInternal()
		{
			StartPart();
		}

		protected sealed override void OnDestroyInternal()
		{
			OnDestroyPart();
		}

		protected abstract void AwakePart();

		protected abstract IEnumerator WarmUpPart();

		protected abstract void StartPart();

		protected abstract void OnDestroyPart();
	}
}
