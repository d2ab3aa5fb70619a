using System.Data.SqlClient;

namespace CyroTix
{
  #region eMobileAppId
  /// <summary> Identificador das várias versões de TI_Mobile </summary>
  public enum MobileAppId : ushort
  {
    /// <summary>
    /// Values are positional from 0; adding a member other than at the end shifts the codes of the
    /// ones after it.
    /// </summary>
    kMobAppAId_Unknown = 0,     // Não identificado
    kMobAppAId_ANDPresales,     // Android Pre-vendas
    kMobAppAId_ANDAutosales,    // Android Auto-vendas
    kMobAppAId_ANDPOSOnline,    // Android PontoVenda
    kMobAppAId_ANDAnalytics,    // Android Analytics
    kMobAppAId_ANDInventory,    // Android Inventário
    kMobAppAId_ANDLogistica,    // Android Logistica
    kMobAppAId_WCERecolha,      // Windows Recolhas
    kMobAppAId_WCEPicking,      // Windows Picking
    kMobAppAId_WCEInventory,    // WinCE Inventory
    kMobAppAId_WCEAutosales,    // WinCE Auto-vendas
    kMobAppAId_ANDLogisticaFrio // Android Logistica Frio
  }
  #endregion

  #region FlagsAppIdDetail
  /// <summary>
  /// Bit positions for the detail flags of an app id, not masks.
  /// </summary>
  public enum FlagsAppIdDetail : int
  {
    kFLG_APPID_DET_PICKING_EXPEDICAO = 0,
    kFLG_APPID_DET_PICKING_RECECAO = 1,
    kFLG_APPID_DET_PICKING_PREPARACAO = 2,
  }
  #endregion
}

namespace CyroTix.Util
{
  #region eBinaryToString
  /// <summary> Formato de conversão de binário para texto </summary>
  public enum eBinaryToString : short
  {
    /// <summary>
    /// Values are positional from 0, so new formats belong at the end.
    /// </summary>
    Binary = 0,
    Base64W,
    Base64,
    Base62,
    AlfaNum,
    HexaHig,
    HexaLow
  }
  #endregion
}
