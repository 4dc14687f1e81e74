/*
 * Builds the stage list by cloning the stage item prefab into the content transform, one entry per
 * row for BraverDef.NUM_OF_STAGES rows. Each clone receives its zero-based stage number through
 * Setup, and the content is resized to fit.
 */
using UnityEngine;
using Wellano;

namespace Braver.ScreenSelectStage {
	public class UConstructStageItemList: UnitUseCase<ScreenSelectStage> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: ステージ一覧を設定する
		//====================================================================================================
		public void Construct() {
			ScreenSelectStageBehaviour behaviour = domain.Behaviour;

			GameObject prefabItem = behaviour.prefabStageItem;
			// The template is deactivated first, so clones are shown only after Setup has set
			// their text, stars and lock.
			prefabItem.SetActive( false );

			Vector2 itemSize = prefabItem.GetComponent<RectTransform>().sizeDelta;

			float posY = 0.0f;
			// Rows are spaced by the item height plus 10. With a height of 100 and three stages,
			// posY ends at -330 and the content height becomes 330 + 50 = 380.
			for( int i = 0; i < BraverDef.NUM_OF_STAGES; i++ ) {
				float posX = 0.0f;
				for( int j = 0; j < 1; j++ ) {
					// Setup reads the saved score and maxStageNo at this moment, so each entry
					// reflects the state at the time boot is left.
					GameObject item = Object.Instantiate( prefabItem, behaviour.rectTransformContent );
					item.GetComponent<RectTransform>().anchoredPosition += new Vector2( posX, posY );
					item.GetComponent<StageItem>().Setup( i );
					item.SetActive( true );
					posX += itemSize.x + 0.0f;
				}
				posY -= ( itemSize.y + 10.0f );
			}

			behaviour.rectTransformContent.SetSizeWithCurrentAnchors( RectTransform.Axis.Vertical, -posY + 50.0f );
		}
	}
}
