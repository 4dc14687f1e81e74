/*
 * Runs a four-step lifecycle for Unity components. Awake runs the subclass hook and starts a
 * warm-up coroutine through Core rather than on this component. That coroutine waits one frame,
 * marks WarmUp, runs the subclass warm-up and marks Start. Unity's Start coroutine waits for that
 * Start state, then runs the start hook and marks Ready. Other components poll
 * CurrentBehaviourState to see how far this one has got.
 */
using System.Collections;
using UnityEngine;

namespace Wellano
{
	public abstract class BaseBehaviour : MonoBehaviour, IBehaviour
	{
		private CoroutineEx coroutineWarmUp;

		public BehaviourState CurrentBehaviourState { get; protected set; }

		protected void Awake()
		{
			CurrentBehaviourState = BehaviourState.Awake;
			AwakeInternal();
			coroutineWarmUp = Core.StartCoroutine(() => WarmUp());
		}

		protected IEnumerator WarmUp()
		{
			// Waits one frame, so warm-up begins only after the frame in which Awake ran.
			yield return null;
			CurrentBehaviourState = BehaviourState.WarmUp;
			yield return WarmUpInternal();
			CurrentBehaviourState = BehaviourState.Start;
		}

		protected IEnumerator Start()
		{
			yield return new WaitUntil(() => CurrentBehaviourState == BehaviourState.Start);
			StartInternal();
			CurrentBehaviourState = BehaviourState.Ready;
		}

		protected void OnDestroy()
		{
			coroutineWarmUp.Stop();
			OnDestroyInternal();
			CurrentBehaviourState = BehaviourState.None;
		}

		public bool IsReady()
		{
			return CurrentBehaviourState == BehaviourState.Ready;
		}

		public bool IsNotReady()
		{
			return !IsReady();
		}

		public bool IsBehaviourState(BehaviourState behaviourState)
		{
			return CurrentBehaviourState == behaviourState;
		}

		public bool FulfillBehaviourState(BehaviourState behaviourState)
		{
			// Compares the enum's underlying values, so it is true for the given state and for any
			// state declared with a higher value.
			return CurrentBehaviourState >= behaviourState;
		}

		protected abstract void AwakeInternal();

		protected abstract IEnumerator WarmUpInternal();

		protected abstract void StartInternal();

		protected abstract void OnDestroyInternal();
	}
}
