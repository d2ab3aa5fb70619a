/*
 * Maps each CmdRequest value with a case below to the relative service path, in Area/Action form,
 * that the request is sent to.
 */
namespace RALTAREL.Xml
{
  public class XmlServices
  {
    /// <summary>
    /// Returns null for any value without a case, so callers must handle null. A path need not
    /// mirror its enum name: SalesSendListCC maps to Sales/SendListCCorrente and SalesSendRemoteQry
    /// to Sales/SendOnlineQry.
    /// </summary>
    public static string Cmd(CmdRequest cmd)
    {
      switch (cmd)
      {
        case CmdRequest.SalesSendSkuList: return "Sales/SendSkuList";
        case CmdRequest.SalesSendTabCPag: return "Sales/SendTabCPag";
        case CmdRequest.SalesSendTabMExp: return "Sales/SendTabMExp";
        case CmdRequest.SalesSendTabMPag: return "Sales/SendTabMPag";
        case CmdRequest.SalesSendTerList: return "Sales/SendTerList";
        case CmdRequest.SalesSendListDoc: return "Sales/SendListDoc";
        case CmdRequest.SalesGetListDoc: return "Sales/GetListDoc";
        case CmdRequest.SalesSendLastSign: return "Sales/SendLastSign";
        case CmdRequest.SalesSendMatDscnt: return "Sales/SendMatDscnt";
        case CmdRequest.SalesSendNegccAC: return "Sales/SendNegccAC";
        case CmdRequest.DocFchDocInsert: return "DocFch/DocInsert";
        case CmdRequest.SalesSendListCC: return "Sales/SendListCCorrente";
        case CmdRequest.CtaLanCCUpdate: return "CtaLan/CCUpdate";
        case CmdRequest.SalesSendTabCDUs: return "Sales/SendTabCDUs";
        case CmdRequest.SalesSendTabEnumDiv: return "Sales/SendTabEnumDiv";
        case CmdRequest.SalesSendTabTipoSituacao: return "Sales/SendTabTipoSituacao";
        case CmdRequest.SalesSendTabMotReg: return "Sales/SendTabMotReg";
        case CmdRequest.DocFchDocForceR: return "DocFch/DocForceR";
        case CmdRequest.SalesSendVersaoBelsaVia: return "Sales/SendVersaoBelsaVia";
        // SalesRegisterPDA and CMD_WRITE_DEVICE_INFO share this path, so the path alone does not
        // tell the two requests apart.
        case CmdRequest.SalesRegisterPDA: return "Sales/RegisterPDA";
        case CmdRequest.SalesSendRemoteQry: return "Sales/SendOnlineQry";
        // The local server (PDAServerNET) registers its device ID, address and port here.
        case CmdRequest.CMD_WRITE_DEVICE_INFO: return "Sales/RegisterPDA";
        // Trace.Assert runs only when TRACE is defined at compile time. Without it, this branch
        // just returns null.
        default: System.Diagnostics.Trace.Assert(false, "XmlServices.Cmd: Serviço indefinido!"); return null;
      }
    }
  }
}
