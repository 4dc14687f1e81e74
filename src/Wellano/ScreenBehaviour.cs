/*
 * Defines the screen layer: a four-edge offset with subtraction, a record for each adjusted
 * transform, and the payload for screen events. ScreenBehaviour's Awake adds the screen use cases
 * to the domain in dependency order and points the canvas at the screen camera. It then records
 * the layouts set in the inspector and registers the height and width view-area transforms for
 * adjustment. Teardown runs the subclass hook first, then cancels the screen subscriptions and
 * removes the use cases.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Wellano
{
	[Serializable]
	public struct ViewAreaOffset
	{
		public int top;
		public int bottom;
		public int left;
		public int right;

		public ViewAreaOffset(int top, int bottom, int left, int right)
		{
			this.top = top;
			this.bottom = bottom;
			this.left = left;
			this.right = right;
		}

		/// <summary>
		/// Subtracts edge by edge, e.g. (44,34,0,0) - (0,21,44,44) = (44,13,-44,-44).
		/// UAdjustViewArea uses this to swap one orientation's offsets for the other's.
		/// </summary>
		public static ViewAreaOffset operator -(ViewAreaOffset a, ViewAreaOffset b)
		{
			return new ViewAreaOffset(a.top - b.top, a.bottom - b.bottom, a.left - b.left, a.right - b.right);
		}
	}

	public class AdjustmentTarget
	{
		public RectTransform rectTransform;
		public ScreenInteriorLayout interiorLayout;
		public ScreenAdjustmentCategory adjustmentCategory;
		/// <summary>
		/// Starts true, so a target's first adjustment applies the full offset; after that only
		/// orientation differences are applied.
		/// </summary>
		public bool isFirstAdjust;

		public AdjustmentTarget(RectTransform rectTransform, ScreenInteriorLayout interiorLayout, ScreenAdjustmentCategory adjustmentCategory)
		{
			this.rectTransform = rectTransform;
			this.interiorLayout = interiorLayout;
			this.adjustmentCategory = adjustmentCategory;
			isFirstAdjust = true;
		}
	}

	public class AdjustScreenEventArgs : EventArgs
	{
		public bool isPortrait;
		public Vector2 referenceResolution;

		public AdjustScreenEventArgs(bool isPortrait, Vector2 referenceResolution)
		{
			this.isPortrait = isPortrait;
			this.referenceResolution = referenceResolution;
		}
	}

	public abstract class ScreenBehaviour<T0, T1> : PieceBehaviour<T0, T1>, IScreenBehaviour
		where T0 : ScreenBehaviour<T0, T1>
		where T1 : ScreenDomain<T0>
	{
		[SerializeField]
		private ScreenInteriorLayout interiorLayoutOrigin = ScreenInteriorLayout.Center;

		[SerializeField]
		private ScreenExteriorLayout exteriorLayoutOrigin;

		protected sealed override void AwakePiece()
		{
			// Must come first, because UAdjustCanvas and the AddTarget calls below read the canvas
			// and transforms it stores on the domain.
			domain.Add(() => new UFindRequiredObjects());
			domain.Get<UFindRequiredObjects>().Find(transform);

			domain.Add(() => new UAdjustCanvas());
			domain.Get<UAdjustCanvas>().Adjust();

			domain.Add(() => new USetActiveCanvasRoot());

			// Added before the layouts are set and before AddTarget, which fetches
			// UManageScreenLayout and, after a screen event, UMoveViewArea.
			domain.Add(() => new UManageScreenLayout());
			domain.Add(() => new UAdjustViewArea());
			domain.Add(() => new UMoveViewArea());

			domain.Get<UManageScreenLayout>().SetInteriorLayout(interiorLayoutOrigin);
			domain.Get<UManageScreenLayout>().SetExteriorLayout(exteriorLayoutOrigin);

			var uAdjustViewArea = domain.Get<UAdjustViewArea>();
			uAdjustViewArea.ObserveScreenEvent();
			uAdjustViewArea.AddTarget(domain.ViewAreaAdjustHeight, domain.InteriorLayout, ScreenAdjustmentCategory.Height);
			uAdjustViewArea.AddTarget(domain.ViewAreaAdjustWidth, domain.InteriorLayout, ScreenAdjustmentCategory.Width);

			AwakeScreen();
		}

		protected sealed override IEnumerator WarmUpPiece()
		{
			yield return WarmUpScreen();
		}

		protected sealed override void StartPiece()
		{
			StartScreen();
		}

		protected sealed override void ReadyPiece()
		{
			ReadyScreen();
		}

		protected sealed override void OnDestroyPiece()
		{
			OnDestroyScreen();

			// Calls every Dispose collected in this delegate, so no screen-event callback reaches
			// the use cases removed below.
			domain.UnsubscribeScreenEvents();

			domain.Remove<UFindRequiredObjects>();
			domain.Remove<USetActiveCanvasRoot>();
			domain.Remove<UManageScreenLayout>();
			domain.Remove<UAdjustViewArea>();
			domain.Remove<UMoveViewArea>();
		}

		protected abstract void AwakeScreen();

		protected abstract IEnumerator WarmUpScreen();

		protected abstract void StartScreen();

		protected abstract void ReadyScreen();

		protected abstract void OnDestroyScreen();
	}
}
