/*
 * Controls twelve numbered holes in the tutorial overlay material by writing the shader properties
 * _HollowPos0–11 and _HollowRadius0–11. Property IDs are looked up once in the constructor. The
 * Set methods change values at once. Move and Scale tween them with InOutCubic easing, and Scale
 * can run a callback when it finishes. Every index must be 0 to 11, or the ID arrays throw.
 */
using DG.Tweening;
using Wellano;
using UnityEngine;

namespace Braver.ScreenTutorial
{
    public class UMoveHollowTwelve : UnitUseCase<ScreenTutorial>
    {
        public const int NUM_HOLLOWS = 12;
        /// <summary>
        /// Element i holds the ID of _HollowPos{i}, and element i of the radius array holds the ID
        /// of _HollowRadius{i}; callers index both by hole number.
        /// </summary>
        public readonly int[] SHADER_PROP_ID_HOLLOW_POS;
        public readonly int[] SHADER_PROP_ID_HOLLOW_RADIUS;
        
        public UMoveHollowTwelve()
        {
            SHADER_PROP_ID_HOLLOW_POS = new int[NUM_HOLLOWS];
            SHADER_PROP_ID_HOLLOW_RADIUS = new int[NUM_HOLLOWS];
            for (int i = 0; i < NUM_HOLLOWS; ++i)
            {
                SHADER_PROP_ID_HOLLOW_POS[i] =
                    Shader.PropertyToID($"_HollowPos{i}");

                SHADER_PROP_ID_HOLLOW_RADIUS[i] =
                    Shader.PropertyToID($"_HollowRadius{i}");
            }
        }

        /// <summary>
        /// Puts all twelve holes at the same point; UProceedTutorial.Enter uses this with
        /// Vector2.zero as a reset.
        /// </summary>
        public void SetPosAll(Vector2 screenPos)
        {
            var material = domain.materialHollow;
            for (int i = 0; i < NUM_HOLLOWS; ++i)
            {
                material.SetVector(SHADER_PROP_ID_HOLLOW_POS[i], screenPos);
            }
        }
        public void SetPos(int index, Vector2 screenPos)
        {
            domain.materialHollow.SetVector(SHADER_PROP_ID_HOLLOW_POS[index], screenPos);
        }
        /// <summary>
        /// Tweens hole index toward screenPos over duration seconds; screenPos comes from
        /// UManageScreen.WorldToCanvasPoint in the callers.
        /// </summary>
        public void Move(int index, Vector2 screenPos, float duration)
        {
            domain.materialHollow.DOVectorOpt(screenPos,
                    SHADER_PROP_ID_HOLLOW_POS[index],
                    duration).SetEase(Ease.InOutCubic);
        }

        public void SetScaleAll(float radius)
        {
            var material = domain.materialHollow;
            for (int i = 0; i < NUM_HOLLOWS; ++i)
            {
                material.SetFloat(SHADER_PROP_ID_HOLLOW_RADIUS[i], radius);
            }
        }
        public void SetScale(int index, float radius)
        {
            domain.materialHollow.SetFloat(SHADER_PROP_ID_HOLLOW_RADIUS[index], radius);
        }
        /// <summary>
        /// The callback is passed to OnComplete, so it runs only after the radius tween ends;
        /// UProceedTutorial.End uses this to start the game.
        /// </summary>
        public void Scale(int index, float radius, float duration, TweenCallback callback = null)
        {
            domain.materialHollow.DOFloatOpt(radius,
                    SHADER_PROP_ID_HOLLOW_RADIUS[index],
                    duration).OnComplete(callback).SetEase(Ease.InOutCubic);
        }

    }
}
