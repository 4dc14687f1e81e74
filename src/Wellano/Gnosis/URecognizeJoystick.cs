/*
 * Turns the first touch into a Begin, Ongoing, End sequence and publishes it on the joystick slot
 * of the domain's gesture events, one call per frame.
 */
using UnityEngine;

namespace Wellano.Gnosis
{
    /// <summary>
    /// 1 本目の指からジョイスティックのジェスチャを認識するユースケースです.
    /// </summary>
    /// <remarks>
    /// 触れた時に <see cref="GestureState.Begin"/>, 触れている間は毎フレーム <see cref="GestureState.Ongoing"/>,
    /// 離した時に <see cref="GestureState.End"/> を発行します.
    /// </remarks>
    public class URecognizeJoystick : UnitUseCase<Gnosis>
    {
        /// <summary>
        /// Carries across frames whether a Begin has been sent without a matching End.
        /// </summary>
        private bool isPressed;
        /// <summary>
        /// Keeps the last seen point, so an End can still carry a position when the touch
        /// disappears without an Ended phase.
        /// </summary>
        private Vector2 lastPosition;

        /// <summary>
        /// このフレームのタッチを読み取り, ジェスチャを発行します.
        /// </summary>
        public void Recognize()
        {
            // If every touch disappears while pressed, an End is sent at the last position, so a
            // Begin is followed by an End on this path too.
            if (Input.touchCount == 0)
            {
                if (isPressed)
                {
                    isPressed = false;
                    Invoke(lastPosition, GestureState.End);
                }
                return;
            }

            Touch touch = Input.GetTouch(0);
            lastPosition = touch.position;

            // A new touch always starts with Begin, even if its phase is already Ended; its End
            // then comes in a later frame from the Ended branch or the no-touch branch.
            if (!isPressed)
            {
                isPressed = true;
                Invoke(touch.position, GestureState.Begin);
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                isPressed = false;
                Invoke(touch.position, GestureState.End);
            }
            else
            {
                Invoke(touch.position, GestureState.Ongoing);
            }
        }

        private void Invoke(Vector2 screenPosition, GestureState gestureState)
        {
            // Each event carries a single Pointer.
            var args = new GestureEventArgs(new[] { new Pointer(screenPosition) }, gestureState);
            domain.gestureEvents[(int)GestureType.Joystick].Invoke(this, args);
        }
    }
}
