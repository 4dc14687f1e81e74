/*
 * Unity component for the top screen. It creates the ScreenTop domain and requests the boot state
 * on Awake. It waits until IContentGame has started, then subscribes to its state changes and
 * passes each new state to UObserveContentGameState. The subscription is disposed when the screen
 * is destroyed. The serialized buttons and sound image are wired later by the boot state's units.
 */
using Wellano;
using Wellano.Mies;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Braver.ScreenTop
{
    public class ScreenTopBehaviour : ScreenBehaviour<ScreenTopBehaviour, ScreenTop>
    {
        // init start method
        //---------------------------------------------------------------

        #region Override

        protected override ScreenTop GenerateDomain()
        {
            return new ScreenTop(this);
        }

        protected override void AwakeScreen()
        {
            domain.RequestNextState(() => new ScreenTopStateBoot());
        }

        protected override IEnumerator WarmUpScreen()
        {
            // Holding the warm-up here until IContentGame has started lets StartScreen fetch it
            // safely with Core.Get.
            yield return Core.WaitStart<IContentGame>();
            yield break;
        }

        protected override void StartScreen()
        {
            // UObserveContentGameState is added by ScreenTopStateBoot.Enter, which is requested in
            // AwakeScreen, so it exists before state changes are forwarded.
            domain.unsubscribeObserve = Core.Get<IContentGame>()
                .SubscribeUnitState((state) => domain.Get<UObserveContentGameState>().OnChangedState(state));
        }

        protected override void ReadyScreen()
        {
            return;
        }

        protected override void OnDestroyScreen()
        {
            // Releases the subscription made in StartScreen, so the content game no longer calls
            // into this screen after it is destroyed.
            domain.unsubscribeObserve.Dispose();
            return;
        }
        #endregion

        // field
        //-------------------------




        #region Controller
        [Separator("Controller")]
        public ButtonEx buttonStart;
        /// <summary>
        /// UConstructController attaches the click handlers for these buttons when the boot state
        /// exits.
        /// </summary>
        public ButtonEx buttonLevel;
        public ButtonEx buttonSound;

        #endregion

        #region Presenter
        [Separator("Presenter")]
        public Image imageSound;
        public Sprite[] spriteSounds;

        public TextMeshProUGUI textStart;
        #endregion
        //-------------------------

        #region コンストラクタ
        public ScreenTopBehaviour() : base()
        {
        }
        #endregion
    }
}
