namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Item kinds are pinned to 0 through 10, so reordering the lines keeps each number; Text is
    /// the default.
    /// </summary>
    public enum ProfileItemTypeEnum
    {
        Text = 0,
        Email = 1,
        Number = 2,
        Date = 3,
        PhoneNumber = 4,
        CheckBox = 5,
        Currency = 6,
        Memo = 7,
        PresetValues = 8,
        Percentage = 9,
        HiddenText = 10
    }
}
