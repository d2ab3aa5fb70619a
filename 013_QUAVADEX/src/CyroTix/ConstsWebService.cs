/*
 * Declares explicitly numbered codes for the kinds of picking detail and for the identifiers of
 * mobile applications.
 */
namespace CyroTix
{
    public enum FlagsAppIdDetail 
    {
        kFLG_APPID_DET_PICKING_EXPEDICAO = 0,
        kFLG_APPID_DET_PICKING_RECECAO = 1,
        kFLG_APPID_DET_PICKING_PREPARACAO = 2,
    }

    /// <summary>
    /// Stored as ushort, with 0 for an unknown app and codes 1 to 11 set explicitly, so reordering
    /// the members keeps their values.
    /// </summary>
    public enum MobileAppId : ushort
    {
        kMobAppAId_Unknown = 0,
        kMobAppAId_ANDPresales = 1,
        kMobAppAId_ANDAutosales = 2,
        kMobAppAId_ANDPOSOnline = 3,
        kMobAppAId_ANDAnalytics = 4,
        kMobAppAId_ANDInventory = 5,
        kMobAppAId_ANDLogistica = 6,
        kMobAppAId_WCERecolha = 7,
        kMobAppAId_WCEPicking = 8,
        kMobAppAId_WCEInventory = 9,
        kMobAppAId_WCEAutosales = 10,
        kMobAppAId_ANDLogisticaFrio = 11,
    };
}
