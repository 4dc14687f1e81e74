/*
 * Holds a unit's use cases keyed by type, one pending state slot and a queue of late commands.
 * RequestNextState only stages a state. UpdateState exits the old state, enters the new one and
 * publishes it through ReactiveUnitState.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Wellano
{
	public abstract class UnitDomain<T> : IUnitDomain where T : IUnitBehaviour
	{
		/// <summary>
		/// 現在の状態.
		/// </summary>
		protected IUnitState currentState;

		/// <summary>
		/// 次の1フレームで遷移する次の状態.
		/// </summary>
		protected IUnitState nextState;

		protected Dictionary<Type, IUnitUseCase> useCaseDict;

		protected Action lateCommand;

		public IUnitBehaviour IUnitBehaviour { get; }

		public T Behaviour { get; }

		public IUnitState State => currentState;

		public ReactiveProperty<IUnitState> ReactiveUnitState { get; }

		protected UnitDomain(IUnitBehaviour behaviour)
		{
			useCaseDict = new Dictionary<Type, IUnitUseCase>();
			Behaviour = (T)behaviour;
			IUnitBehaviour = behaviour;
			ReactiveUnitState = new ReactiveProperty<IUnitState>();
		}

		public void RequestNextState<TS>(Func<TS> generator) where TS : IUnitState
		{
			// Only one request is allowed per update; a second request before UpdateState throws.
			if (nextState != null) throw new InvalidOperationException("1 フレームで複数回状態を変更しようとしています。");
			var state = generator();
			nextState = state;
			nextState.SetDomain(this);
		}

		public void AddState<TS>() where TS : IUnitState
		{
		}

		public void RemoveState<TS>() where TS : IUnitState
		{
		}

		public void UpdateState()
		{
			if (nextState == null) return;
			if (currentState != null) currentState.Exit();
			// Enter runs before subscribers are told, and nextState is cleared last, so a request
			// made inside Enter or inside a subscriber throws.
			currentState = nextState;
			currentState.Enter();
			ReactiveUnitState.Value = currentState;
			nextState = null;
		}

		public void DestroyState()
		{
			if (currentState == null) return;
			currentState.Exit();
			currentState = null;
			nextState = null;
		}

		public void Add<TU>(Func<TU> generator) where TU : IUnitUseCase
		{
			var key = typeof(TU);
			// The key is the generic argument, not the runtime type, so Get must use the same type
			// argument as Add.
			if (useCaseDict.ContainsKey(key)) throw new InvalidOperationException($"[{key.Name}] は既に存在します.");
			var useCase = generator();
			useCase.Enter(this);
			useCaseDict.Add(key, useCase);
		}

		public TU Get<TU>() where TU : IUnitUseCase
		{
			var key = typeof(TU);
			if (useCaseDict.ContainsKey(key)) return (TU)useCaseDict[key];
			throw new InvalidOperationException($"[{key.Name}] が登録されていません.");
		}

		public bool Has<TU>() where TU : IUnitUseCase
		{
			var key = typeof(TU);
			return useCaseDict.ContainsKey(key);
		}

		public bool Remove<TU>() where TU : IUnitUseCase
		{
			var key = typeof(TU);
			// Calls Exit before removing; a type that was never added throws KeyNotFoundException
			// from the indexer.
			useCaseDict[key].Exit();
			return useCaseDict.Remove(key);
		}

		public void AddLateCommand(Action action)
		{
			lateCommand += action;
		}

		public void InvokeLateCommand()
		{
			// The delegate is detached before it is invoked, so commands queued while it runs wait
			// for the next call.
			var command = lateCommand;
			lateCommand = null;
			command.SafeInvoke();
		}
	}
}
