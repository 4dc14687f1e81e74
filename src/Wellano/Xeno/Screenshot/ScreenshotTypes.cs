/*
 * Image formats for saving screenshots, and the result states of a save.
 */
namespace Wellano.Xeno.Screenshot
{
  public enum ImageType
  {
    PNG,
    JPG,
  }


  public enum SaveState
  {
    NOTSAVED,
    SAVED,
    DENIED,
    TIMEOUT,
  }
}
