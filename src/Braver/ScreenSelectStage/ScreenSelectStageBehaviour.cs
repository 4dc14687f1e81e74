/*
 * Runs the stage selection screen's lifecycle as a Unity component. It creates the domain and
 * queues the boot state, whose Exit wires the back button and builds the stage list from
 * prefabStageItem. There is no warm-up wait. On start it requests the wait state, which ends boot.
 * Destroy needs no cleanup because nothing is subscribed here.
 */
using System.Collections;
using UnityEngine;
using Wellano;
using Wellano.Mies;

namespace Braver.ScreenSelectStage {
	public class ScreenSelectStageBehaviour: ScreenBehaviour<ScreenSelectStageBehaviour, ScreenSelectStage> {
		//--------------------------------------------------
		// コントローラー
		//--------------------------------------------------
		[Separator("Controller")]
		public ButtonEx buttonBack;

		//--------------------------------------------------
		// プレゼンター
		//--------------------------------------------------
		[Separator("Presenter")]
		public RectTransform rectTransformContent;
		/// <summary>
		/// The template for each stage entry. UConstructStageItemList deactivates it and shows only
		/// the configured clones.
		/// </summary>
		public GameObject prefabStageItem;

		//====================================================================================================
		// オーバーライド関数: GenerateDomain
		//====================================================================================================
		protected override ScreenSelectStage GenerateDomain() {
			return new ScreenSelectStage( this );
		}

		//====================================================================================================
		// オーバーライド関数: AwakeScreen
		//====================================================================================================
		protected override void AwakeScreen() {
			// Boot's Enter registers the controller and list builders, which run later when boot
			// is left.
			domain.RequestNextState<ScreenSelectStageStateBoot>( () => new ScreenSelectStageStateBoot() );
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
			// Requesting the wait state ends boot, and boot's Exit is where the button and list
			// are built.
			domain.RequestNextState<ScreenSelectStageStateWait>( () => new ScreenSelectStageStateWait() );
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
