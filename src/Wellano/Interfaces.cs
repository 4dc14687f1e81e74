/*
 * Core framework contracts. A unit pairs a behaviour, the Unity-facing side with a lifecycle
 * state, with a domain. The domain holds a reactive current state, switches states through
 * RequestNextState, and stores use cases that are added and fetched by type. States receive their
 * domain through SetDomain and use cases through Enter. Semi-singleton, piece and screen
 * interfaces build on units, and screens add canvas and layout data.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace Wellano
{
  public interface IAddOn
  {
    void Enter();
    void Exit();
  }


  public interface IBehaviour
  {
    BehaviourState CurrentBehaviourState { get; }

    bool IsReady();
    bool IsNotReady();
    bool IsBehaviourState(BehaviourState behaviourState);
    bool FulfillBehaviourState(BehaviourState behaviourState);
  }


  public interface IGuidObject
  {
    Guid Guid { get; }
  }


  public interface IPartBehaviour : IBehaviour
  {
  }


  public interface IPieceBehaviour : ISemiSingletonBehaviour, IUnitBehaviour, IBehaviour
  {
    void Ready();
  }


  public interface IPieceDomain : ISemiSingletonDomain
  {
  }


  public interface IScreenBehaviour : IPieceBehaviour
  {
  }


  public interface IScreenDomain : IPieceDomain, ISemiSingletonDomain, IUnitDomain
  {
    Action UnsubscribeScreenEvents { get; set; }

    Canvas CanvasRoot { get; set; }

    CanvasScaler CanvasScalerRoot { get; set; }

    RectTransform ViewArea { get; set; }

    RectTransform ViewAreaAdjustHeight { get; set; }

    RectTransform ViewAreaAdjustWidth { get; set; }

    ScreenInteriorLayout InteriorLayout { get; set; }

    ScreenExteriorLayout ExteriorLayout { get; set; }

    IScreenBehaviour IScreenBehaviour { get; }
  }


  public interface ISemiSingletonBehaviour : IUnitBehaviour
  {
  }


  public interface ISemiSingletonDomain : IUnitDomain
  {
    List<Type> Keys { get; }

    IDisposable SubscribeUnitState(Action<IUnitState> action);
  }


  /// <summary>
  /// Exposes only state subscription and use case access; each screen's IContentGame view extends
  /// it.
  /// </summary>
  public interface ISemiSingletonPass
  {
    IDisposable SubscribeUnitState(Action<IUnitState> action);
    void Add<TU>(Func<TU> generator) where TU : IUnitUseCase;
    TU Get<TU>() where TU : IUnitUseCase;
  }


  public interface IUnitBehaviour : IBehaviour
  {
    IUnitDomain UnitDomain { get; }
  }


  public interface IUnitDomain
  {
    IUnitBehaviour IUnitBehaviour { get; }

    ReactiveProperty<IUnitState> ReactiveUnitState { get; }

    /// <summary>
    /// Takes a factory, so the domain decides when the new state object is built.
    /// </summary>
    void RequestNextState<TState>(Func<TState> generator) where TState : IUnitState;
    void AddState<TState>() where TState : IUnitState;
    void RemoveState<TState>() where TState : IUnitState;
    void UpdateState();
    void DestroyState();
    /// <summary>
    /// Add also takes a factory, and Get looks a use case up by its type TU.
    /// </summary>
    void Add<TU>(Func<TU> generator) where TU : IUnitUseCase;
    TU Get<TU>() where TU : IUnitUseCase;
    void AddLateCommand(Action action);
    void InvokeLateCommand();
  }


  public interface IUnitState
  {
    void SetDomain(IUnitDomain domain);
    void Enter();
    void Exit();
  }


  public interface IUnitUseCase
  {
    void Enter(IUnitDomain domain);
    void Exit();
  }
}
