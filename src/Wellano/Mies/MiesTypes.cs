/*
 * UI helper types: layout axes, carousel items exposing their RectTransform, motion styles and
 * slide directions.
 */
using UnityEngine;


namespace Wellano.Mies
{
  public enum Axis
  {
    Horizontal,
    Vertical,
  }


  public interface ICarouselItem
  {
    RectTransform GetRectTransform();
  }


  public enum Motion
  {
    None,
    Puru,
  }


  public enum SlideDirection
  {
    LeftToRight,
    RightToLeft,
    BottomToTop,
    TopToBottom,
  }
}
