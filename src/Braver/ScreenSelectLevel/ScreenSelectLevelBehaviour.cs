/*
 * Runs the level selection screen's lifecycle as a Unity component. It creates the domain and
 * queues the boot state on awake. There is no warm-up wait. On start it requests the wait state,
 * and leaving boot then builds the level list from prefabLevelItem under rectTransformContent.
 */
using System.Collections;
using UnityEngine;
using Wellano;

namespace Braver.ScreenSelectLevel {
	public class ScreenSelectLevelBehaviour: ScreenBehaviour<ScreenSelectLevelBehaviour, ScreenSelectLevel> {
		//--------------------------------------------------
		// プレゼンター
		//--------------------------------------------------
		[Separator("Presenter")]
		public RectTransform rectTransformContent;
		/// <summary>
		/// The template for each list entry. UConstructLevelItemList deactivates it and activates
		/// only the clones, so the template itself is never shown.
		/// </summary>
		public GameObject prefabLevelItem;

		//====================================================================================================
		// オーバーライド関数: GenerateDomain
		//====================================================================================================
		protected override ScreenSelectLevel GenerateDomain() {
			return new ScreenSelectLevel( this );
		}

		//====================================================================================================
		// オーバーライド関数: AwakeScreen
		//====================================================================================================
		protected override void AwakeScreen() {
			// Boot's Enter only registers the list builder; the list is built when boot is left.
			domain.RequestNextState<ScreenSelectLevelStateBoot>( () => new ScreenSelectLevelStateBoot() );
		}

		//====================================================================================================
		// オーバーライド関数: WarmUpScreen
		//====================================================================================================
		protected override IEnumerator WarmUpScreen() {
			// Yields break at once because this screen waits on no other service before starting.
			yield break;
		}

		//====================================================================================================
		// オーバーライド関数: StartScreen
		//====================================================================================================
		protected override void StartScreen() {
			// Moving to the wait state triggers boot's Exit, which is where the level items are
			// created.
			domain.RequestNextState<ScreenSelectLevelStateWait>( () => new ScreenSelectLevelStateWait() );
		}

		//====================================================================================================
		// オーバーライド関数: ReadyScreen
		//====================================================================================================
		protected override void ReadyScreen() {
		}

		//====================================================================================================
		// オーバーライド関数: OnDestroyScreen
		//====================================================================================================
		protected override void OnDestroyScreen() {
		}
	}
}
