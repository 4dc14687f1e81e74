/*
 * Rocket categories: column or row.
 */
namespace Braver
{
  public enum RocketCategory
  {
    Column,
    Row,
  }
}
