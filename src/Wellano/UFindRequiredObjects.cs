using UnityEngine;
using UnityEngine.UI;

namespace Wellano
{
	public class UFindRequiredObjects : UnitUseCase<IScreenDomain>
	{
		public void Find(Transform transform)
		{
			domain.CanvasRoot = transform.Find("Canvas").GetComponent<Canvas>();
			domain.CanvasScalerRoot = domain.CanvasRoot.GetComponent<CanvasScaler>();
			domain.ViewArea = transform.Find("Canvas/ViewArea").GetComponent<RectTransform>();
			domain.ViewAreaAdjustHeight = transform.Find("Canvas/ViewArea/ViewAreaAdjustHeight").GetComponent<RectTransform>();
			domain.ViewAreaAdjustWidth = transform.Find("Canvas/ViewArea/ViewAreaAdjustHeight/ViewAreaAdjustWidth").GetComponent<RectTransform>();
		}
	}
}
