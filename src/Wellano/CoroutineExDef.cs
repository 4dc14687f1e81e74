/*
 * Error message for starting a coroutine that has already started.
 */
namespace Wellano
{
  public static class CoroutineExDef
  {
    public const string ERROR_ALREADY_START_COROUTINE = "既にコルーチンはスタートしています.";
  }
}
