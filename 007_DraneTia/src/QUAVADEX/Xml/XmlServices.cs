/*
 * Maps each CmdRequest value to the relative service path, written as area/action, that the
 * request is sent to. Cmd is a plain switch with no state. A value without a case raises a trace
 * assertion and then yields null, so callers that carry on past it must handle a null path.
 */
namespace QUAVADEX.Xml {
	public class XmlServices {
		public static string Cmd(CmdRequest cmd) {
			switch (cmd) {
				case CmdRequest.SalesSendSkuList:
					return "Sales/SendSkuList";
				case CmdRequest.SalesSendSkuStock:
					return "Sales/SendSkuStock";
				case CmdRequest.SalesSendTabCPag:
					return "Sales/SendTabCPag";
				case CmdRequest.SalesSendTabMExp:
					return "Sales/SendTabMExp";
				case CmdRequest.SalesSendTabMPag:
					return "Sales/SendTabMPag";
				case CmdRequest.SalesSendTerList:
					return "Sales/SendTerList";
				case CmdRequest.SalesSendListDoc:
					return "Sales/SendListDoc";
				case CmdRequest.SalesGetListDoc:
					return "Sales/GetListDoc";
				case CmdRequest.SalesSendLastSign:
					return "Sales/SendLastSign";
				case CmdRequest.SalesSendMatDscnt:
					return "Sales/SendMatDscnt";
				case CmdRequest.SalesSendNegccAC:
					return "Sales/SendNegccAC";
				case CmdRequest.DocFchDocInsert:
					return "DocFch/DocInsert";
				// The path does not always repeat the enum name: this one ends in
				// SendListCCorrente, and SalesSendRemoteQry maps to SendOnlineQry.
				case CmdRequest.SalesSendListCC:
					return "Sales/SendListCCorrente";
				case CmdRequest.CtaLanCCUpdate:
					return "CtaLan/CCUpdate";
				case CmdRequest.SalesSendTabCDUs:
					return "Sales/SendTabCDUs";
				case CmdRequest.SalesSendTabEnumDiv:
					return "Sales/SendTabEnumDiv";
				case CmdRequest.SendTabTipoSituacao:
					return "Sales/SendTabTipoSituacao";
				case CmdRequest.SendVersaoBelsaVia:
					return "Sales/SendVersaoBelsaVia";
				case CmdRequest.SalesSendRemoteQry:
					return "Sales/SendOnlineQry";
				case CmdRequest.SalesSendSkuGroupList:
					return "Sales/SendSkuGroupList";
				// From here on, most paths start with lowercase "sales/" rather than "Sales/", and
				// each string is returned exactly as written.
				case CmdRequest.SalesCreateCliente:
					return "sales/CreateCliente";
				case CmdRequest.DocFchDocDelete:
					return "DocFch/DocDelete";
				case CmdRequest.SalesConsolidacaoDoc:
					return "sales/ConsolidacaoDoc";
				case CmdRequest.SalesConsolidacaoDocCC:
					return "sales/ConsolidacaoCCorrente";
				// Inventario2Doc and CleanInvent2Doc use the digit 2 where the enum names say To.
				case CmdRequest.SalesInventarioToDoc:
					return "sales/Inventario2Doc";
				case CmdRequest.SalesCleanInventToDoc:
					return "sales/CleanInvent2Doc";
				case CmdRequest.SalesGetTpDocFlag:
					return "sales/GetTpDocFlag";
				case CmdRequest.SalesSyncListaClientes:
					return "sales/SyncListaClientes";
				case CmdRequest.SalesGetATCodTransporte:
					return "sales/GetATCodTransporte";
				case CmdRequest.SalesSendLogNotificacoes:
					return "sales/SendLogNotificacoes";
				case CmdRequest.SalesRegisterMobileDev:
					return "sales/RegisterMobileDev";
				case CmdRequest.SalesGetMobileDevCfgs:
					return "sales/GetMobileDevCfgs";
				case CmdRequest.SalesSendTabFormulaMovimentacao:
					return "sales/SendTabFormulaMovimentacao";
				case CmdRequest.ArtConnRegisterMobileDev:
					return "ArtConn/RegisterMobileDev";
				default:
					// Trace.Assert(false) reports the message through the configured trace
					// listeners. Execution then continues unless a listener stops it, and null is
					// returned.
					System.Diagnostics.Trace.Assert(false,"[XmlServices.Cmd()] o serviço inserido não está definido!");
					return null;
			}	//	switch
		}	//	Cmd()
	}
}
