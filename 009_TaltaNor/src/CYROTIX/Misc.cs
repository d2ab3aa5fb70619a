/*
 * Fixed codes. FlagsAppIdDetail gives three picking details the values 0 to 2. MobileAppId numbers
 * mobile application ids implicitly from Unknown = 0, so inserting a member shifts every later id.
 */
namespace CyroTix
{
    public enum FlagsAppIdDetail
    {
        kFLG_APPID_DET_PICKING_EXPEDICAO = 0,
        kFLG_APPID_DET_PICKING_RECECAO = 1,
        kFLG_APPID_DET_PICKING_PREPARACAO = 2,

    }

    public enum MobileAppId : ushort
    {
        kMobAppAId_Unknown = 0,
        kMobAppAId_ANDPresales,
        kMobAppAId_ANDAutosales,
        kMobAppAId_ANDPOSOnline,
        kMobAppAId_ANDAnalytics,
        kMobAppAId_ANDInventory,
        kMobAppAId_ANDLogistica,
        kMobAppAId_WCERecolha,
        kMobAppAId_WCEPicking,
        kMobAppAId_WCEInventory,
        kMobAppAId_WCEAutosales,
        kMobAppAId_ANDLogisticaFrio,
    }



}
