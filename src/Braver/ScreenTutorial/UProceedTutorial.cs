/*
 * Base class for a step-by-step tutorial over the overlay holes. A subclass fills
 * tutorialDescriptions, radiuses, index and maxIndex, then calls base.Enter. Enter resets the
 * overlay, fades in step 0 and leaves index at 1. Each allowed Next in the subclass moves holes
 * with the Hollow helpers and cross-fades to the next description. Once index reaches maxIndex,
 * End widens hole 0 and then requests the game state. isPlayerReady blocks steps until ReadyPlayer
 * is called, and isEnd makes End run once.
 */
using System.Collections.Generic;
using DG.Tweening;
using Wellano;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Braver.ScreenTutorial
{
    public abstract class UProceedTutorial : UnitUseCase<ScreenTutorial>
    {

        /// <summary>
        /// These are read with the same step index; subclasses must fill them before base.Enter,
        /// which reads element 0.
        /// </summary>
        protected string[] tutorialDescriptions;
        protected float[] radiuses;
        protected int maxIndex;
        /// <summary>
        /// The next step to show: Enter shows step 0 and sets this to 1, and each Next shows step
        /// index and then increments it.
        /// </summary>
        protected int index;

        public const float MOVE_ANIMATION_DURATION = 0.3f;
        public const float RADIUS_ANIMATION_DURATION = 0.3f;


        /// <summary>
        /// Once set, the subclass Next ignores further taps, so End and its game request happen
        /// only once.
        /// </summary>
        protected bool isEnd;
        protected bool isPlayerReady;

        #region Override
        public override void Enter(IUnitDomain domain)
        {
            base.Enter(domain);
            // Starting from alpha 0 makes FadeInDescription fade the first text in from invisible.
            this.domain.Behaviour.textDescription.alpha = 0;
            // Every hole is reset to radius 0 at the origin. Hole 0 then starts at 800 and tweens
            // to radiuses[0], which is 0 in both subclasses, over 0.5 s.
            this.domain.Get<UMoveHollowTwelve>().SetScaleAll(0f);
            this.domain.Get<UMoveHollowTwelve>().SetPosAll(Vector2.zero);
            this.domain.Get<UMoveHollowTwelve>().SetScale(0, 800f);
            FadeInDescription(tutorialDescriptions[index]);
            this.domain.Get<UMoveHollowTwelve>().Scale(0, radiuses[index], 0.5f);
            // A new sequence always starts gated: Next does nothing until ReadyPlayer runs.
            isEnd = false;
            isPlayerReady = false;
            // Step 0 is already shown here, so the first accepted Next shows description 1.
            index++;
        }
        #endregion

        public abstract void Next();

        private void OnCompleteEnd()
        {
            Core.Get<IContentGame>().Get<URequestContentGameState>().RequestGame();
        }
        public void End()
        {
            // Hole 0 grows back to 800 over 0.5 s and the game state is requested only when that
            // tween completes, while the text is cleared immediately.
            domain.Get<UMoveHollowTwelve>().Scale(0, 800f, 0.5f, () => OnCompleteEnd());
            domain.Behaviour.textDescription.SetText(string.Empty);
        }

        public void ReadyPlayer()
        {
            isPlayerReady = true;
        }



        protected void FadeInDescription(string text)
        {
            var textDescription = domain.Behaviour.textDescription;
            textDescription.SetText(text);
            textDescription.DOFade(1, 1f).SetEase(Ease.InOutCubic);
        }

        protected void FadeOutInDescription(string text)
        {
            var textDescription = domain.Behaviour.textDescription;
            // Fade out for 0.3 s, swap the text when the fade-out completes, then fade in for 0.3
            // s, so the swap is never visible; the whole change takes 0.6 s.
            var sequence = DOTween.Sequence();
            sequence.Append(
                textDescription.DOFade(0, MOVE_ANIMATION_DURATION).SetEase(Ease.InOutCubic).OnComplete(
                    () => { textDescription.SetText(text); }));
            sequence.Append(textDescription.DOFade(1, MOVE_ANIMATION_DURATION).SetEase(Ease.InOutCubic));
            sequence.Play();
        }


        /// <summary>
        /// 説明文を非表示にする
        /// </summary>
        protected void FadeOutDescription()
        {
            var textDescription = domain.Behaviour.textDescription;
            textDescription.DOFade(0, 0.5f).SetEase(Ease.InOutCubic);
        }

        protected void HollowBlocks()
        {
            // Hole i follows block i, so the block count must stay at or below NUM_HOLLOWS. Unlike
            // the other helpers, this one leaves holes after the last block unchanged.
            List<GameObject> blocks = Core.Get<IContentGame>().Blocks;

            for (int i = 0; i < blocks.Count; i++)
            {
                // Converts the block's world position through the game camera into a canvas point,
                // the space the hole positions use.
                Vector2 pos = Core.Get<Orchestra>().Get<UManageScreen>().WorldToCanvasPoint(Core.Get<IContentGame>().CameraGame, blocks[i].transform.position);
                domain.Get<UMoveHollowTwelve>().Move(i, pos, MOVE_ANIMATION_DURATION);
                // Radius for the current step; for example, Stage001 at index 1 uses 50.
                domain.Get<UMoveHollowTwelve>().Scale(i, radiuses[index], MOVE_ANIMATION_DURATION);
            }
        }

        protected void HollowBullets()
        {
            var bullets = Core.Get<IContentGame>().Bullets;
            for (int i = 0; i < bullets.Count; ++i)
            {
                var pos = Core.Get<Orchestra>().Get<UManageScreen>().WorldToCanvasPoint(Core.Get<IContentGame>().CameraGame, bullets[i].transform.position);
                domain.Get<UMoveHollowTwelve>().Move(i, pos, MOVE_ANIMATION_DURATION);
                domain.Get<UMoveHollowTwelve>().Scale(i, radiuses[index], MOVE_ANIMATION_DURATION);
            }

            // 余りのHollowはとりあえずすべて0に
            for (int i = bullets.Count; i < UMoveHollowTwelve.NUM_HOLLOWS; ++i)
            {
                domain.Get<UMoveHollowTwelve>().Scale(i, 0, MOVE_ANIMATION_DURATION);
            }
        }

        protected void HollowPlayer()
        {
            var pos = Core.Get<Orchestra>().Get<UManageScreen>().WorldToCanvasPoint(Core.Get<IContentGame>().CameraGame,
                Core.Get<IContentGame>().Player.Behaviour.transformPlayer.position);
            // Only hole 0 is used for the player; holes 1 to 11 are closed below.
            domain.Get<UMoveHollowTwelve>().Move(0, pos, MOVE_ANIMATION_DURATION);
            domain.Get<UMoveHollowTwelve>().Scale(0, radiuses[index], MOVE_ANIMATION_DURATION);

            // 余りのHollowはとりあえずすべて0に
            for (int i = 1; i < UMoveHollowTwelve.NUM_HOLLOWS; ++i)
            {
                domain.Get<UMoveHollowTwelve>().Scale(i, 0, MOVE_ANIMATION_DURATION);
            }
        }
    }
}
