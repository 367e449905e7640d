/*
 * Defines a single callout method, POST, with value 0, which is also the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ApiCalloutMethodEnum
    {
        POST
    }
}
