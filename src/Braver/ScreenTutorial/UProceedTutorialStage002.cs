/*
 * Second-stage tutorial, used for every stage other than 0. It has four steps with hole radii 0,
 * 60, 30 and 80. Step 1 circles the player, step 2 the bullets, and step 3 the player and all
 * bullets together.
 */
using Braver.ContentGame;
using Wellano;
using UnityEngine;

namespace Braver.ScreenTutorial 
{
    public class UProceedTutorialStage002 : UProceedTutorial
    {
        #region Override
        public override void Enter(IUnitDomain domain)
        {
            this.index = 0;
            // As in Stage001, four entries mean the fifth accepted tap, with index 4, calls End.
            this.maxIndex = 4;

            this.radiuses = new float[]
            {
                0f,
                60f,
                30f,
                80f,
            };

            this.tutorialDescriptions = new string[]
            {
                Localize.GetText(LocalizeID.Tutorial_Description_Stage002_00),  // チュートリアル
                Localize.GetText(LocalizeID.Tutorial_Description_Stage002_01),   
                Localize.GetText(LocalizeID.Tutorial_Description_Stage002_02),
                Localize.GetText(LocalizeID.Tutorial_Description_Stage002_03),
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

            // For example, at index 3 HollowPlayerAndBlocks uses radius 80 and description 3 fades
            // in.
            switch (index)
            {
                case 1:
                    HollowPlayer();
                    break;
                case 2:
                    HollowBullets();
                    break;
                case 3:
                    HollowPlayerAndBlocks();
                    break;
            }
            FadeOutInDescription(tutorialDescriptions[index]);
            index++;
            return;
        }
        /// <summary>
        /// Hole 0 goes on the player, bullet i on hole i + 1, and the rest close. For example, with
        /// 4 bullets, holes 1 to 4 follow bullets and holes 5 to 11 shrink to 0. This needs at most
        /// 11 bullets.
        /// </summary>
        private void HollowPlayerAndBlocks()
        {
            // とりあえずバレットの数にHollowを合わせる
            var bullets = Core.Get<IContentGame>().Bullets;

            int hollowCount = 0;

            {
                // The surrounding braces limit this pos to the block, so the loop below can
                // declare its own pos.
                var pos = Core.Get<Orchestra>().Get<UManageScreen>().WorldToCanvasPoint(Core.Get<IContentGame>().CameraGame, Core.Get<IContentGame>().Player.Behaviour.transformPlayer.position);
                domain.Get<UMoveHollowTwelve>().Move(hollowCount, pos, MOVE_ANIMATION_DURATION);
                domain.Get<UMoveHollowTwelve>().Scale(hollowCount, radiuses[index], MOVE_ANIMATION_DURATION);
                ++hollowCount;
            }

            for (int i = 0; i < bullets.Count; ++i)
            {
                var pos = Core.Get<Orchestra>().Get<UManageScreen>().WorldToCanvasPoint(Core.Get<IContentGame>().CameraGame, bullets[i].transform.position);
                domain.Get<UMoveHollowTwelve>().Move(i + hollowCount, pos, MOVE_ANIMATION_DURATION);
                domain.Get<UMoveHollowTwelve>().Scale(i + hollowCount, radiuses[index], MOVE_ANIMATION_DURATION);
            }

            // hollowCount now points to the first unused hole, which is where the closing loop
            // starts.
            hollowCount += bullets.Count;
            // 余りのHollowはとりあえずすべて0に
            for (int i = hollowCount; i < UMoveHollowTwelve.NUM_HOLLOWS; ++i)
            {
                domain.Get<UMoveHollowTwelve>().Scale(i, 0, MOVE_ANIMATION_DURATION);
            }
        }
        #endregion

    }
}
