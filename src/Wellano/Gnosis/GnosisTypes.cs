/*
 * Gesture recognition types. A gesture reports a state, either instant or begin, ongoing and end,
 * and a type such as tap or joystick. Recognizers take pointer lifecycle calls and gesture
 * registrations. Recognizees take frame start and finish calls and batched pointer lists.
 * NumPointersState and RecognizeState describe pointer-count checks and recognition progress.
 */
using System.Collections.Generic;


namespace Wellano.Gnosis
{
  public enum GestureState
  {
    Instant,
    Begin,
    Ongoing,
    End,
  }


  public enum GestureType
  {
    Press,
    Release,
    Move,
    Tap,
    Swipe,
    Joystick,
    /// <summary>
    /// Max equals 6, the number of types above it.
    /// </summary>
    Max,
  }


  public interface IGesture
  {
    Event<GestureEventArgs> OnGestured { get; }
  }


  public interface IRecognizee
  {
    void StartedFrame();
    void FinishedFrame();
    void PressedPointers(IList<Pointer> pointers);
    void MovedPointers(IList<Pointer> pointers);
    void ReleasedPointers(IList<Pointer> pointers);
    void CanceledPointers(IList<Pointer> pointers);
  }


  public interface IRecognizer
  {
    void UpdateGestures();
    void AddGesture(IRecognizee recognizee);
    void CreatedPointer(Pointer pointer);
    void PressedPointer(Pointer pointer);
    void MovedPointer(Pointer pointer);
    void ReleasedPointer(Pointer pointer);
    void DeletedPointer(Pointer pointer);
    void CanceledPointer(Pointer pointer);
  }


  public enum NumPointersState
  {
    InRange,
    TooFew,
    TooMany,
    CrossMinThreshold,
    CrossMaxThreshold,
    CrossMinMaxThreshold,
  }


  public delegate void PointerAction(Pointer pointer);


  public enum RecognizeState
  {
    Idle,
    Possible,
    Cancelled,
    Failed,
    Recognized,
  }
}
