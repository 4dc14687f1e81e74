/*
 * Time units from seconds to years.
 */
namespace Wellano.Xeno.Firebase
{
  public enum PeriodType
  {
    Secound,
    Minute,
    Hour,
    Day,
    Month,
    Year,
  }
}
