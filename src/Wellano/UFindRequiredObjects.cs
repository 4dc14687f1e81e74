/*
 * Finds the root canvas, its scaler and the three view-area RectTransforms by fixed child paths
 * and stores them on the domain.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Wellano
{
	public class UFindRequiredObjects : UnitUseCase<IScreenDomain>
	{
		public void Find(Transform transform)
		{
			// If a path is missing, Find returns null and the chained GetComponent throws, which
			// ends the screen's Awake here.
			domain.CanvasRoot = transform.Find(CoreDef.CANVAS_ROOT_GAMEOBJECT_PATH).GetComponent<Canvas>();
			domain.CanvasScalerRoot = domain.CanvasRoot.GetComponent<CanvasScaler>();
			domain.ViewArea = transform.Find(CoreDef.VIEW_AREA_GAMEOBJECT_PATH).GetComponent<RectTransform>();
			domain.ViewAreaAdjustHeight = transform.Find(CoreDef.VIEW_AREA_HEIGHT_GAMEOBJECT_PATH).GetComponent<RectTransform>();
			domain.ViewAreaAdjustWidth = transform.Find(CoreDef.VIEW_AREA_WIDTH_GAMEOBJECT_PATH).GetComponent<RectTransform>();
		}
	}
}
