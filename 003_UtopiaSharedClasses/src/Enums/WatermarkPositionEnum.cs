/*
 * Positions run from 0 to 9 with 5 unused, because MiddleRight is pinned to 6.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum WatermarkPositionEnum
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight = 6,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
