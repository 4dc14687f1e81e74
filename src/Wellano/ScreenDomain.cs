/*
 * Shared state for one screen: its use cases write and read the canvas, the scaler, the view-area
 * transforms and the current layouts through these properties. UnsubscribeScreenEvents collects
 * each subscription's Dispose so that one call cancels them all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Wellano
{
	public abstract class ScreenDomain<T1> : PieceDomain<T1>, IScreenDomain where T1 : IScreenBehaviour
	{
		public Action UnsubscribeScreenEvents { get; set; }

		public Canvas CanvasRoot { get; set; }

		public CanvasScaler CanvasScalerRoot { get; set; }

		public RectTransform ViewArea { get; set; }

		public RectTransform ViewAreaAdjustHeight { get; set; }

		public RectTransform ViewAreaAdjustWidth { get; set; }

		public ScreenInteriorLayout InteriorLayout { get; set; }

		public ScreenExteriorLayout ExteriorLayout { get; set; }

		public IScreenBehaviour IScreenBehaviour => Behaviour;

		protected ScreenDomain(ISemiSingletonBehaviour behaviour) : base(behaviour) { }
	}
}
