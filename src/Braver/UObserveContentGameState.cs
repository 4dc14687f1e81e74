/*
 * Base class for screen units that react to content-game state changes. OnChangedState compares
 * the new state's exact runtime type with the four known state types and calls the matching
 * abstract hook. Each screen's subclass decides what to show or hide.
 */
using Braver.ContentGame;
using Wellano;
using System;

namespace Braver
{
    public abstract class UObserveContentGameState<T> : UnitUseCase<T> where T : IUnitDomain
    {
        /// <summary>
        /// The Type objects are looked up once per instance so each call only does equality checks.
        /// </summary>
        protected Type typeContentGameStateTop = typeof(ContentGameStateTop);
        protected Type typeContentGameStateGame = typeof(ContentGameStateGame);
        protected Type typeContentGameStateResult = typeof(ContentGameStateResult);
        protected Type typeContentGameStateTutorial = typeof(ContentGameStateTutorial);


        public void OnChangedState(IUnitState state)
        {
            // This is exact type equality, so a subclass of a listed state matches nothing. Any
            // other state is ignored without calling a hook.
            var type = state.GetType();
            if (type == typeContentGameStateTop)
            {
                ChangeToTop();
                return;
            }
            if (type == typeContentGameStateGame)
            {
                ChangeToGame();
                return;
            }
            if (type == typeContentGameStateResult)
            {
                ChangeToResult();
                return;
            }
            if (type == typeContentGameStateTutorial)
            {
                ChangeToTutorial();
                return;
            }
        }



        protected abstract void ChangeToTop();
        protected abstract void ChangeToGame();
        protected abstract void ChangeToResult();
        protected abstract void ChangeToTutorial();


    }
}
