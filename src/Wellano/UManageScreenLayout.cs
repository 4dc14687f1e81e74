/*
 * Setters for the domain's interior and exterior layouts; each returns the value it replaced,
 * which UMoveViewArea passes back to its callers.
 */
namespace Wellano
{
	public class UManageScreenLayout : UnitUseCase<IScreenDomain>
	{
		public ScreenInteriorLayout SetInteriorLayout(ScreenInteriorLayout interiorLayout)
		{
			var ret = domain.InteriorLayout;
			domain.InteriorLayout = interiorLayout;
			return ret;
		}

		public ScreenExteriorLayout SetExteriorLayout(ScreenExteriorLayout exteriorLayout)
		{
			var ret = domain.ExteriorLayout;
			domain.ExteriorLayout = exteriorLayout;
			return ret;
		}
	}
}
