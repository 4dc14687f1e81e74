/*
 * Moves the screen's view area to an exterior position, either instantly or with a DOTween
 * ease-out. It then records the new exterior layout and returns the old one.
 */
using DG.Tweening;
using UnityEngine;

namespace Wellano
{
	public class UMoveViewArea : UnitUseCase<IScreenDomain>
	{
		public ScreenExteriorLayout Move(ScreenExteriorLayout exteriorLayout)
		{
			var uManageScreenLayout = domain.Get<UManageScreenLayout>();
			domain.ViewArea.anchoredPosition = GetMovePosition(exteriorLayout);
			return uManageScreenLayout.SetExteriorLayout(exteriorLayout);
		}

		public ScreenExteriorLayout MoveWithAnimation(ScreenExteriorLayout exteriorLayout, float time)
		{
			var uManageScreenLayout = domain.Get<UManageScreenLayout>();
			// The layout is recorded as soon as the tween starts, before the animation ends.
			domain.ViewArea.DOAnchorPos(GetMovePosition(exteriorLayout), time).SetEase(Ease.OutSine);
			return uManageScreenLayout.SetExteriorLayout(exteriorLayout);
		}

		private Vector2 GetMovePosition(ScreenExteriorLayout layoutType)
		{
			// The move distance is one full actual resolution. For (1080,1920): Up (0,1920), Down
			// (0,-1920), Right (1080,0), Left (-1080,0), Center (0,0). Any other value returns the
			// resolution unchanged.
			var resolution = Core.Get<Orchestra>().Get<UManageScreen>().GetActualResolution();
			switch (layoutType)
			{
				case ScreenExteriorLayout.Center:
					resolution = Vector2.zero;
					break;
				case ScreenExteriorLayout.Up:
					resolution.x = 0;
					break;
				case ScreenExteriorLayout.Down:
					resolution.x = 0;
					resolution *= -1;
					break;
				case ScreenExteriorLayout.Right:
					resolution.y = 0;
					break;
				case ScreenExteriorLayout.Left:
					resolution.y = 0;
					resolution *= -1;
					break;
			}
			return resolution;
		}
	}
}
