/*
 * Domain object for the tutorial screen; it holds the state subscription and the hollow image
 * material whose shader properties UMoveHollowTwelve drives.
 */
using System;
using Wellano;
using UnityEngine;

namespace Braver.ScreenTutorial
{
    /// <summary>
    /// 主にゲームスクリーンのチュートリアルを管理する
    /// </summary>
    public class ScreenTutorial : ScreenDomain<ScreenTutorialBehaviour>
    {
        public IDisposable unsubscribeObserve;
        /// <summary>
        /// Set in ScreenTutorialStateBoot.Enter from imageHollow; every UMoveHollowTwelve call
        /// reads it.
        /// </summary>
        public Material materialHollow;
        public ScreenTutorial(ISemiSingletonBehaviour behaviour) : base(behaviour)
        {

        }
    }
}
