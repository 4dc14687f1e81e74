/*
 * Keys for localized tutorial text: one title, then four description lines for each of stages 1
 * and 2.
 */
namespace Braver
{
  public enum LocalizeID
  {
    Tutorial_Description_Title,
    Tutorial_Description_Stage001_00,
    Tutorial_Description_Stage001_01,
    Tutorial_Description_Stage001_02,
    Tutorial_Description_Stage001_03,

    Tutorial_Description_Stage002_00,
    Tutorial_Description_Stage002_01,
    Tutorial_Description_Stage002_02,
    Tutorial_Description_Stage002_03,
  }
}
