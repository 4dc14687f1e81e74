/*
 * Builds the level list by cloning the level item prefab into the content transform as a single
 * column of five entries. Each clone receives its zero-based row index through Setup, and the
 * content is then resized to fit all rows.
 */
using System;
using UnityEngine;
using Wellano;

namespace Braver.ScreenSelectLevel {
	public class UConstructLevelItemList: UnitUseCase<ScreenSelectLevel> {
		//====================================================================================================
		// 関数: Construct
		//----------------------------------------------------------------------------------------------------
		// 概要: レベル一覧を設定する
		//====================================================================================================
		public void Construct() {
			ScreenSelectLevelBehaviour behaviour = domain.Behaviour;

			GameObject prefabItem = behaviour.prefabLevelItem;
			// The template is deactivated before cloning, so the clones start inactive and are
			// switched on only after Setup.
			prefabItem.SetActive( false );

			Vector2 itemSize = prefabItem.GetComponent<RectTransform>().sizeDelta;

			float posY = 0.0f;
			// Five rows with one column each; posX advances per column but is reset for each row.
			for( int i = 0; i < 5; i++ ) {
				float posX = 0.0f;
				for( int j = 0; j < 1; j++ ) {
					GameObject item = UnityEngine.Object.Instantiate( prefabItem, behaviour.rectTransformContent );
					item.GetComponent<RectTransform>().anchoredPosition += new Vector2( posX, posY );
					item.GetComponent<LevelItem>().Setup( i );
					item.SetActive( true );
					posX += itemSize.x;
				}
				// Each row moves down by the item height plus 50. With an item height of 100, rows
				// sit at 0, -150, -300, -450 and -600, and posY ends at -750.
				posY -= ( itemSize.y + 50.0f );
			}

			// The content height is -posY + 50; in the example above, 750 + 50 = 800.
			behaviour.rectTransformContent.SetSizeWithCurrentAnchors( RectTransform.Axis.Vertical, -posY + 50.0f );
		}
	}
}
