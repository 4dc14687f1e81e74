/*
 * Lifecycle base for a single instance. Awake claims the static I, Start runs WarmUp as a nested
 * coroutine, marks Ready and then calls StartInternal, and OnDestroy clears I.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
	/// <summary>
	/// 唯一のSingletonなBehaviourクラス.
	/// </summary>
	public abstract class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
	{
		protected Coroutine warmUpCoroutine;

		public static T I { get; private set; }

		public BehaviourState CurrentBehaviourState { get; set; }

		void Awake()
		{
			// A second instance throws from its Awake and leaves the first one in I.
			if (I != null) throw new System.InvalidOperationException();

			I = this as T;
			CurrentBehaviourState = BehaviourState.Awake;
			AwakeInternal();
		}

		IEnumerator Start()
		{
			CurrentBehaviourState = BehaviourState.WarmUp;
			warmUpCoroutine = StartCoroutine(WarmUp());
			yield return warmUpCoroutine;
			warmUpCoroutine = null;
			// Ready is set before StartInternal runs, the reverse of BaseBehaviour, where the
			// start hook runs before Ready.
			CurrentBehaviourState = BehaviourState.Ready;
			StartInternal();
		}

		void OnDestroy()
		{
			OnDestroyInternal();
			I = null;
		}

		protected abstract void AwakeInternal();

		protected abstract IEnumerator WarmUp();

		protected abstract void StartInternal();

		protected abstract void OnDestroyInternal();
	}
}
