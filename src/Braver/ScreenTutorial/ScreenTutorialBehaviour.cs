/*
 * Unity component for the tutorial screen. On Awake it creates the ScreenTutorial domain and
 * requests the boot state. It waits for IContentGame to start, then subscribes to its state
 * changes and passes each one to the tutorial's UObserveContentGameState. The subscription is
 * disposed when the screen is destroyed. The next button and the description text and hollow image
 * are the objects the tutorial units work on.
 */
using Wellano;
using Wellano.Mies;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Braver.ScreenTutorial
{
    public class ScreenTutorialBehaviour : ScreenBehaviour<ScreenTutorialBehaviour, ScreenTutorial>
    {
        // init start method
        //---------------------------------------------------------------

        #region Override

        protected override ScreenTutorial GenerateDomain()
        {
            return new ScreenTutorial(this);
        }

        protected override void AwakeScreen()
        {
            domain.RequestNextState(() => new ScreenTutorialStateBoot());
        }

        protected override IEnumerator WarmUpScreen()
        {
            // StartScreen runs only after this wait, so Core.Get<IContentGame>() there finds a
            // started content game.
            yield return Core.WaitStart<IContentGame>();
            yield break;
        }

        protected override void StartScreen()
        {
            // The observer unit is added in ScreenTutorialStateBoot.Enter, which comes from
            // AwakeScreen before this subscription exists.
            domain.unsubscribeObserve = Core.Get<IContentGame>()
                .SubscribeUnitState((state) => domain.Get<UObserveContentGameState>().OnChangedState(state));
        }

        protected override void ReadyScreen()
        {
            return;
        }

        protected override void OnDestroyScreen()
        {
            domain.unsubscribeObserve.Dispose();
            // Ends the subscription made in StartScreen when the screen is destroyed.
            return;
        }
        #endregion

        // field
        //-------------------------

        #region Controller

        [Separator("Controller")]
        public ButtonEx buttonNext;
        #endregion

        #region Presenter

        [Separator("Presenter")]
        public TextMeshProUGUI textDescription;
        /// <summary>
        /// Its material is stored in domain.materialHollow when the screen boots.
        /// </summary>
        public Image imageHollow;
        #endregion
        //-------------------------

        #region コンストラクタ  
        public ScreenTutorialBehaviour() : base()
        {
        }
        #endregion
    }
}
