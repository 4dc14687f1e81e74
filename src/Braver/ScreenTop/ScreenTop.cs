/*
 * Domain object for the top screen; it holds the content-game state subscription that
 * ScreenTopBehaviour creates and disposes.
 */
using System;
using Wellano;
using UnityEngine;

namespace Braver.ScreenTop
{
    public class ScreenTop : ScreenDomain<ScreenTopBehaviour>
    {
        public IDisposable unsubscribeObserve;

        public ScreenTop(ISemiSingletonBehaviour behaviour) : base(behaviour)
        {

        }
    }
}
