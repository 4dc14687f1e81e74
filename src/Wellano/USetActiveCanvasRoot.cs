/*
 * Switches both the root Canvas component and its GameObject on or off together.
 */
namespace Wellano
{
	public class USetActiveCanvasRoot : UnitUseCase<IScreenDomain>
	{
		public void SetActive(bool isActive)
		{
			domain.CanvasRoot.enabled = isActive;
			domain.CanvasRoot.gameObject.SetActive(isActive);
		}
	}
}
