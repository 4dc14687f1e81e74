/*
 * Shows the tutorial. On enter it adds the hollow mover, then a step sequence chosen by stage
 * number, then activates the canvas. On exit it removes both units, so re-entering starts a fresh
 * sequence.
 */
using Wellano;

namespace Braver.ScreenTutorial
{
    public class ScreenTutorialStateShow : UnitState<ScreenTutorial>
    {
        #region Override
        public override void Enter()
        {
            // Added before the proceed unit because UProceedTutorial.Enter looks it up from the
            // domain.
            domain.Add(() => new UMoveHollowTwelve());

            if (Core.GetAO<StageManagement>().currentStageNo == 0){
                // Stage 0 uses the Stage001 steps and every other stage uses Stage002. Both are
                // registered under UProceedTutorial, so Next and Exit can find either one by the
                // base type.
                domain.Add<UProceedTutorial>(() => new UProceedTutorialStage001());
            }
            else{
                domain.Add<UProceedTutorial>(() => new UProceedTutorialStage002());
            }
            domain.Get<USetActiveCanvasRoot>().SetActive(true);
            return;
        }
        public override void Exit()
        {
            domain.Remove<UMoveHollowTwelve>();
            domain.Remove<UProceedTutorial>();
            return;
        }
        #endregion
    }
}
