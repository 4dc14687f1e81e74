/*
 * First-stage tutorial, run when the current stage is 0. It has four steps: the intro, then holes
 * over the blocks, then the bullets, then the player. Hole radii per step are 0, 50, 30 and 60.
 */
using Wellano;

namespace Braver.ScreenTutorial 
{
    public class UProceedTutorialStage001 : UProceedTutorial
    {
        #region Override
        public override void Enter(IUnitDomain domain)
        {
            this.index = 0;
            // maxIndex matches the four descriptions and radii. After step 3 is shown, index is 4,
            // so the next tap ends the tutorial.
            this.maxIndex = 4;

            this.radiuses = new float[]
            {
                0f,
                50f,
                30f,
                60f
            };

            this.tutorialDescriptions = new string[]
            {
                Localize.GetText(LocalizeID.Tutorial_Description_Stage001_00), 
                Localize.GetText(LocalizeID.Tutorial_Description_Stage001_01),
                Localize.GetText(LocalizeID.Tutorial_Description_Stage001_02), 
                Localize.GetText(LocalizeID.Tutorial_Description_Stage001_03)
            };

            base.Enter(domain);
        }
        public override void Next()
        {
            if (!isPlayerReady || isEnd)
            {
                return;
            }

            if (index >= maxIndex && !isEnd)
            {
                isEnd = true;
                End();
                return;
            }

            // Step 0 has no case because Enter already showed it. For example, the first accepted
            // tap has index 1, so it circles the blocks with radius 50 and shows description 1.
            switch (index)
            {
                case 1:
                    HollowBlocks();
                    break;
                case 2:
                    HollowBullets();
                    break;
                case 3:
                    HollowPlayer();
                    break;
            }
            FadeOutInDescription(tutorialDescriptions[index]);
            index++;
            return;
        }
        #endregion

    }
}
