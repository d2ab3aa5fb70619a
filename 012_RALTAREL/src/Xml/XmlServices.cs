/*
 * Translates a CmdRequest value into the relative path of the matching service, written as a group
 * name and an operation joined by a slash. A value with no case fails a Trace assertion and
 * returns null, so callers must handle a null path.
 */
using System.Data.SqlServerCe;

using System.Xml;
using System.Diagnostics;


namespace RALTAREL.Xml
{
    public class XmlServices
    {
        /// <summary>
        /// Paths are returned exactly as written and are not normalised: some start with lowercase
        /// "sales/" and others with "Sales/".
        /// </summary>
        public static string Cmd(CmdRequest cmd)
        {
            switch (cmd)
            {
                case CmdRequest.SalesSendSkuList:
                    return ("Sales/SendSkuList");
                case CmdRequest.SalesSendTabCPag:
                    return ("Sales/SendTabCPag");
                case CmdRequest.SalesSendTabMExp:
                    return ("Sales/SendTabMExp");
                case CmdRequest.SalesSendTabMPag:
                    return ("Sales/SendTabMPag");
                case CmdRequest.SalesSendTerList:
                    return ("Sales/SendTerList");
                case CmdRequest.SalesSendEncPend:
                    return ("Sales/SendEncPend");
                case CmdRequest.SalesSendListDoc:
                    return ("Sales/SendListDoc");
                case CmdRequest.SalesGetListDoc:
                    return ("Sales/GetListDoc");
                case CmdRequest.SalesSendLastSign:
                    return ("Sales/SendLastSign");
                case CmdRequest.SalesSendMatDscnt:
                    return ("Sales/SendMatDscnt");
                case CmdRequest.SalesSendNegccAC:
                    return ("Sales/SendNegccAC");
                case CmdRequest.DocFchDocInsert:
                    return ("DocFch/DocInsert");
                // The enum name and the path differ here: SalesSendListCC maps to
                // SendListCCorrente.
                case CmdRequest.SalesSendListCC:
                    return ("Sales/SendListCCorrente");
                case CmdRequest.CtaLanCCUpdate:
                    return ("CtaLan/CCUpdate");
                case CmdRequest.SalesSendTabCDUs:
                    return ("Sales/SendTabCDUs");
                case CmdRequest.SalesSendTabEnumDiv:
                    return ("Sales/SendTabEnumDiv");
                case CmdRequest.SalesSendTabTipoSituacao:
                    return ("Sales/SendTabTipoSituacao");
                // SendVersaoBelsaVia and SalesSendVersaoBelsaVia both map to the same path, so
                // either enum value reaches the same service.
                case CmdRequest.SendVersaoBelsaVia:
                    return ("Sales/SendVersaoBelsaVia");
                case CmdRequest.SalesSendTabMotReg:
                    return ("Sales/SendTabMotReg");
                 case CmdRequest.DocFchDocForceR:
                    return ("DocFch/DocForceR");
                case CmdRequest.SalesSendVersaoBelsaVia:
                    return ("Sales/SendVersaoBelsaVia");
                case CmdRequest.PickingRecvPickList:
                    return ("Picking/RecvPickList");
                case CmdRequest.SalesRegisterMobileDev:
                    return ("sales/RegisterMobileDev");
                case CmdRequest.SalesGetMobileDevCfgs:
                    return ("sales/GetMobileDevCfgs"); 
                case CmdRequest.SalesSendTabFormulaMovimentacao:
                    return ("sales/SendTabFormulaMovimentacao"); 
                case CmdRequest.ArtConnRegisterMobileDev:
                    return ("ArtConn/RegisterMobileDev");
                // Any value without a case, including members added to CmdRequest later, fires the
                // assertion and then returns null.
                default:
                    System.Diagnostics.Trace.Assert(false, "XmlServices.Cmd: Serviço indefinido!");
                    return (null);


            }
        }

    }
}
