/*
 * Lists account initialization templates with explicit values. None is 0, so it is the default,
 * and value 3 is unused.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AccountInitializationTemplateEnum
    {
        None = 0,
        Default = 1,
        SelriRen = 2,
        BRALEMEXAgencyManager = 4,
        BRALEMEXNonRegisteredRep = 5,
        BRALEMEXRegisteredRep = 6,
        TelsaVik = 7,
        JaldeNor = 8,
        Zalbelia = 9,
        DevelopmentDefault = 10
    }
}
