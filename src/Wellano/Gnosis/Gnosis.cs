/*
 * A domain holding one priority event per gesture type, indexed by the enum's integer value. The
 * joystick recognizer invokes these events, and USubscribeGesture registers handlers on them.
 */
namespace Wellano.Gnosis
{
    /// <summary>
    /// 入力からジェスチャを認識するドメインです.
    /// </summary>
    public class Gnosis : SemiSingletonDomain<GnosisBehaviour>
    {
        /// <summary> <see cref="GestureType"/> ごとのイベント </summary>
        public PriorityEvent<GestureEventArgs>[] gestureEvents;

        public Gnosis(ISemiSingletonBehaviour behaviour) : base(behaviour)
        {
            // GestureType.Max is the array length, and the loop fills every slot, so each type
            // below Max has a non-null event.
            gestureEvents = new PriorityEvent<GestureEventArgs>[(int)GestureType.Max];
            for (int i = 0; i < gestureEvents.Length; i++)
            {
                gestureEvents[i] = new PriorityEvent<GestureEventArgs>();
            }
        }
    }
}
