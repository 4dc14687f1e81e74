/*
 * Runs the header screen's lifecycle as a Unity component. It creates the ScreenHeader domain,
 * queues the boot state on awake, and waits until IContentGame has started before subscribing to
 * anything. It then listens to the total score and to game state changes, chaining both Dispose
 * calls into the domain's unsubscribeObserve so that one call on destroy ends both. Game state
 * changes are routed to UObserveContentGameState, which the boot state registers. Each frame,
 * Update forwards to whatever UUpdate the current state has added.
 */
using System;
using System.Collections;
using UnityEngine;
using TMPro;
using UniRx;
using Wellano;
using Wellano.Mies;

namespace Braver.ScreenHeader {
	public class ScreenHeaderBehaviour: ScreenBehaviour<ScreenHeaderBehaviour, ScreenHeader> {
		//--------------------------------------------------
		// コントローラー
		//--------------------------------------------------
		[Separator("Controller")]
		public ButtonEx buttonHome;
		public ButtonEx buttonBack;

		//--------------------------------------------------
		// プレゼンター
		//--------------------------------------------------
		[Separator("Presenter")]
		public CanvasGroup canvasGroupViewArea;
		public GameObject goTotalScoreSet;
		public GameObject goTimeSet;
		public GameObject goStarSet;
		public GameObject[] goStars;
		public GameObject goLevelSet;
		public TextMeshProUGUI textTutorial;
		public TextMeshProUGUI textStageNo;
		public TextMeshProUGUI textLevel;
		public TextMeshProUGUI textTime;
		public TextMeshProUGUI textTotalScore;

		//====================================================================================================
		// オーバーライド関数: GenerateDomain
		//====================================================================================================
		protected override ScreenHeader GenerateDomain() {
			return new ScreenHeader( this );
		}

		//====================================================================================================
		// オーバーライド関数: AwakeScreen
		//====================================================================================================
		protected override void AwakeScreen() {
			// Queues the boot state, whose Enter registers the construct use cases and the
			// game-state observer that the later lifecycle steps Get from the domain.
			domain.RequestNextState<ScreenHeaderStateBoot>( () => new ScreenHeaderStateBoot() );
		}

		//====================================================================================================
		// オーバーライド関数: WarmUpScreen
		//====================================================================================================
		protected override IEnumerator WarmUpScreen() {
			// Holds back the rest of start-up until IContentGame reports that it has started, so
			// the subscriptions below run against a started game.
			yield return Core.WaitStart<IContentGame>();
		}

		//====================================================================================================
		// オーバーライド関数: StartScreen
		//====================================================================================================
		protected override void StartScreen() {
			// This step assigns with = while ReadyScreen appends with +=, so both Dispose calls
			// end up in the one delegate only if this assignment runs first. Each total pushed by
			// TotalScore is formatted by TextMill before it is written to textTotalScore.
			domain.unsubscribeObserve = Core.GetAO<ScoreManagement>().TotalScore
				.Subscribe( ( int total ) => {
					textTotalScore.SetText( Core.GetAO<TextMill>().CreateTotalScoreText( total ) );
				} )
				.Dispose;
		}

		//====================================================================================================
		// オーバーライド関数: ReadyScreen
		//====================================================================================================
		protected override void ReadyScreen() {
			// The subscription's Dispose method group is appended to the delegate. Each state
			// change is passed to UObserveContentGameState, which the boot state's Enter must
			// already have added to the domain.
			domain.unsubscribeObserve += Core.Get<IContentGame>().SubscribeUnitState( ( IUnitState state ) => {
				domain.Get<UObserveContentGameState>().OnChangedState( state );
			} )
			.Dispose;
		}

		//====================================================================================================
		// オーバーライド関数: OnDestroyScreen
		//====================================================================================================
		protected override void OnDestroyScreen() {
			// Invoking the multicast delegate calls each chained Dispose in the order it was
			// added, which ends both the score subscription and the state subscription.
			domain.unsubscribeObserve();
		}

		//====================================================================================================
		// 更新
		//====================================================================================================
		private void Update() {
			// Has is checked first because a UUpdate exists only while a state has added one;
			// ScreenHeaderStateGame adds it on Enter and removes it on Exit.
			if( domain.Has<UUpdate>() ) {
				domain.Get<UUpdate>().Update();
			}
		}
	}
}
