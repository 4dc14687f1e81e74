/*
 * Wires the top screen's three buttons. Start goes to either the tutorial or the game, Level
 * switches the composition to "SelectStage", and Sound delegates to USwitchSound. It then
 * refreshes the sound sprite once.
 */
using Wellano;

namespace Braver.ScreenTop
{
    public class UConstructController : UnitUseCase<ScreenTop>
    {
        #region Override
        public void Construct()
        {
            var b = domain.Behaviour;

            b.buttonStart.OnClick
                .AddListener(() => StartGame());

            b.buttonLevel.OnClick
                .AddListener(() => GoSelectLevel());

            b.buttonSound.OnClick
                .AddListener(() => domain.Get<USwitchSound>().SwitchSound());

            domain.Get<USwitchSound>().ChangeSoundSprite();
            return;
        }
        #endregion

        private void StartGame()
        {
            // Stages 0 and 1 go through the tutorial, and any higher stage goes straight to the
            // game. For example, stage 1 requests the tutorial and stage 2 requests the game.
            if (Core.GetAO<StageManagement>().currentStageNo < 2)
            {
                Core.Get<IContentGame>().Get<URequestContentGameState>().RequestTutorial();
                return;
            }


            Core.Get<IContentGame>().Get<URequestContentGameState>().RequestGame();
        }

        private void GoSelectLevel()
        {
            Core.Get<Orchestra>().Get<UConductor>().RequestChangeComposition("SelectStage");
        }
    }
}
