/*
 * Runs the result screen's lifecycle as a Unity component. It creates the ScreenResult domain,
 * queues the boot state on awake, and waits for IContentGame to start. It then subscribes to game
 * state changes, which are routed to UObserveContentGameState so the screen switches between its
 * show and hide states. The serialized fields are the buttons, particles and transforms that
 * ScreenResultStateShow animates.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using TMPro;
using Wellano;
using Wellano.Mies;

namespace Braver.ScreenResult {
	public class ScreenResultBehaviour: ScreenBehaviour<ScreenResultBehaviour, ScreenResult> {
		//--------------------------------------------------
		// コントローラー
		//--------------------------------------------------
		[Separator("Controller")]
		public ButtonEx buttonNextLevel;
		public ButtonEx buttonRetry;

		//--------------------------------------------------
		// プレゼンター
		//--------------------------------------------------
		[Separator("Presenter")]
		public ParticleSystem[] particleSystemConfettiSpray;
		/// <summary>
		/// Its width is tweened from 0 to 600 at a fixed height of 500 to reveal the star area.
		/// </summary>
		public RectTransform rectTransformImageMaskStar;
		/// <summary>
		/// Indexed in step with particleSystemStarInners: star i scales this entry and plays that
		/// entry's particles.
		/// </summary>
		public RectTransform[] rectTransformStarInners;
		public ParticleSystem[] particleSystemStarInners;
		public RectTransform rectTransformImageCompleted;
		public RectTransform rectTransformButtonNextLevel;
		public RectTransform rectTransformButtonRetry;
		public TextMeshProUGUI textLevel;

		//====================================================================================================
		// オーバーライド関数: GenerateDomain
		//====================================================================================================
		protected override ScreenResult GenerateDomain() {
			return new ScreenResult( this );
		}

		//====================================================================================================
		// オーバーライド関数: AwakeScreen
		//====================================================================================================
		protected override void AwakeScreen() {
			// Queues the boot state, whose Enter registers the observer that the subscription in
			// StartScreen calls.
			domain.RequestNextState<ScreenResultStateBoot>( () => new ScreenResultStateBoot() );
		}

		//====================================================================================================
		// オーバーライド関数: WarmUpScreen
		//====================================================================================================
		protected override IEnumerator WarmUpScreen() {
			// Holds back StartScreen until IContentGame has started, so the subscription below has
			// a running game to attach to.
			yield return Core.WaitStart<IContentGame>();
		}

		//====================================================================================================
		// オーバーライド関数: StartScreen
		//====================================================================================================
		protected override void StartScreen() {
			// Unlike the header, the subscription is made in StartScreen and ReadyScreen stays
			// empty, so a single IDisposable is enough to hold it.
			domain.unsubscribeObserve = Core.Get<IContentGame>().SubscribeUnitState( ( IUnitState state ) => {
				domain.Get<UObserveContentGameState>().OnChangedState( state );
			} );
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
			// Ends the game-state subscription so that a destroyed screen no longer receives state
			// changes.
			domain.unsubscribeObserve.Dispose();
		}
	}
}
