/*
 * Moves registered RectTransforms inward by device-specific view-area offsets. Enter reads both
 * orientation offsets once. On each screen event, AdjustTargets stores the args, places the view
 * area by its exterior layout and adjusts every target. A target added after an event is adjusted
 * at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Wellano
{
	public class UAdjustViewArea : UnitUseCase<IScreenDomain>
	{
		protected List<AdjustmentTarget> targetList;
		/// <summary>
		/// Holds the latest screen event and stays null until the first one arrives.
		/// </summary>
		protected AdjustScreenEventArgs args;
		protected ViewAreaOffset viewAreaOffsetPortrait;
		protected ViewAreaOffset viewAreaOffsetLandscape;

		public override void Enter(IUnitDomain domain)
		{
			base.Enter(domain);

			targetList = new List<AdjustmentTarget>();
			var uManageScreen = Core.Get<Orchestra>().Get<UManageScreen>();
			var resolutionCategory = uManageScreen.GetResolutionCategory();
			var screenOffsets = uManageScreen.GetScreenOffsets();
			viewAreaOffsetPortrait = screenOffsets.GetViewAreaOffset(resolutionCategory, true);
			viewAreaOffsetLandscape = screenOffsets.GetViewAreaOffset(resolutionCategory, false);
		}

		public void ObserveScreenEvent()
		{
			var uManageScreen = Core.Get<Orchestra>().Get<UManageScreen>();
			domain.UnsubscribeScreenEvents += uManageScreen.SubscribeAdjustScreenEvent((o, args) => AdjustTargets(o, args), 0).Dispose;
		}

		public void AddTarget(RectTransform rectTransform, ScreenInteriorLayout interiorLayout, ScreenAdjustmentCategory adjustmentCategory)
		{
			var uManageScreenLayout = domain.Get<UManageScreenLayout>();
			var target = new AdjustmentTarget(rectTransform, interiorLayout, adjustmentCategory);
			targetList.Add(target);
			// With no event yet, the orientation is unknown, so the target waits for the next
			// AdjustTargets call.
			if (args != null)
			{
				domain.Get<UMoveViewArea>().Move(domain.ExteriorLayout);
				var viewAreaOffset = CalcViewAreaOffset(target.isFirstAdjust);
				AdjustTarget(target, viewAreaOffset);
				target.isFirstAdjust = false;
			}
		}

		private void AdjustTargets(object sender, AdjustScreenEventArgs args)
		{
			this.args = args;
			domain.Get<UMoveViewArea>().Move(domain.ExteriorLayout);
			// Each target gets its full offset on the first pass and only differences afterwards.
			for (int i = 0; i < targetList.Count; i++)
			{
				var viewAreaOffset = CalcViewAreaOffset(targetList[i].isFirstAdjust);
				AdjustTarget(targetList[i], viewAreaOffset);
				targetList[i].isFirstAdjust = false;
			}
		}

		private void AdjustTarget(AdjustmentTarget target, ViewAreaOffset viewAreaOffset)
		{
			switch (target.adjustmentCategory)
			{
				case ScreenAdjustmentCategory.Height:
					AdjustViewAreaHeight(target.rectTransform, target.interiorLayout, viewAreaOffset);
					break;
				case ScreenAdjustmentCategory.Width:
					AdjustViewAreaWidth(target.rectTransform, target.interiorLayout, viewAreaOffset);
					break;
			}
		}

		private ViewAreaOffset CalcViewAreaOffset(bool isFirstAdjust)
		{
			// Example with portrait (0,34,0,0) and landscape (0,21,44,44). A new target in
			// portrait gets (0,34,0,0). An existing target switching to portrait gets
			// (0,13,-44,-44), which undoes the landscape side insets and adds the extra 13 at the
			// bottom.
			if (args.isPortrait)
			{
				return isFirstAdjust ? viewAreaOffsetPortrait : viewAreaOffsetPortrait - viewAreaOffsetLandscape;
			}
			else
			{
				return isFirstAdjust ? viewAreaOffsetLandscape : viewAreaOffsetLandscape - viewAreaOffsetPortrait;
			}
		}

		private void AdjustViewAreaHeight(RectTransform rectTransform, ScreenInteriorLayout interiorLayout, ViewAreaOffset viewAreaOffset)
		{
			var rectMax = rectTransform.offsetMax;
			var rectMin = rectTransform.offsetMin;
			var size = rectTransform.sizeDelta;
			switch (interiorLayout)
			{
				case ScreenInteriorLayout.Header:
					// Header and Footer grow their height by the top or bottom offset;
					// SetSizeWithCurrentAnchors resizes around the pivot.
					rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y + viewAreaOffset.top);
					break;
				case ScreenInteriorLayout.Center:
					// Center insets both edges, e.g. top 44 and bottom 34 reduce the stretched
					// height by 78.
					rectMax.y -= viewAreaOffset.top;
					rectMin.y += viewAreaOffset.bottom;
					rectTransform.offsetMax = rectMax;
					rectTransform.offsetMin = rectMin;
					break;
				case ScreenInteriorLayout.Footer:
					rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y + viewAreaOffset.bottom);
					break;
				case ScreenInteriorLayout.Ignore:
					break;
			}
		}

		private void AdjustViewAreaWidth(RectTransform rectTransform, ScreenInteriorLayout interiorLayout, ViewAreaOffset viewAreaOffset)
		{
			var rectMax = rectTransform.offsetMax;
			var rectMin = rectTransform.offsetMin;
			switch (interiorLayout)
			{
				case ScreenInteriorLayout.Header:
				case ScreenInteriorLayout.Center:
				case ScreenInteriorLayout.Footer:
					// Subtracts left from offsetMax.x and adds right to offsetMin.x, so the width
					// narrows by left + right, e.g. 44 + 44 = 88.
					rectMax.x -= viewAreaOffset.left;
					rectMin.x += viewAreaOffset.right;
					rectTransform.offsetMax = rectMax;
					rectTransform.offsetMin = rectMin;
					break;
				case ScreenInteriorLayout.Ignore:
					break;
			}
		}
	}
}
