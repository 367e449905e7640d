/*
 * Operator for combining conditions. And is 0, so it is the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum BooleanOperatorEnum
    {
        And = 0,
        Or
    }
}
