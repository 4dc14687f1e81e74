/*
 * Points the screen's root canvas at the orchestra's screen camera and copies each screen event's
 * reference resolution into the root scaler. The subscription's Dispose is added to the domain's
 * unsubscribe delegate.
 */
namespace Wellano
{
	public class UAdjustCanvas : UnitUseCase<IScreenDomain>
	{
		public void Adjust()
		{
			var uManageScreen = Core.Get<Orchestra>().Get<UManageScreen>();
			domain.CanvasRoot.worldCamera = uManageScreen.GetScreenCamera();
			domain.UnsubscribeScreenEvents += uManageScreen.SubscribeAdjustScreenEvent((o, args) => OnOrientationChanged(o, args), CoreDef.ORIENTATION_CHANGED_EVENT_PRIORITY).Dispose;
		}

		private void OnOrientationChanged(object sender, AdjustScreenEventArgs args)
		{
			domain.CanvasScalerRoot.referenceResolution = args.referenceResolution;
		}
	}
}
