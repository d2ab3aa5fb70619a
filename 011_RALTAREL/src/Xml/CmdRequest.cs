/*
 * Defines short-valued command request codes, where None is zero and each later member takes the
 * next integer in declaration order.
 */
using System.Xml;
using RALTAREL.Util;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
	public enum CmdRequest : short
	{
		None = 0,
		/// <summary>
		/// SalesSendSkuList is 1, so inserting or reordering members changes every later value.
		/// </summary>
		SalesSendSkuList,
		SalesSendTabCPag,
		SalesSendTabMExp,
		SalesSendTabMPag,
		SalesSendTerList,
		SalesSendListDoc,
		SalesGetListDoc,
		SalesSendLastSign,
		SalesSendMatDscnt,
		SalesSendNegccAC,
		DocFchDocInsert,
		SalesSendListCC,
		CtaLanCCUpdate,
		DocFchSetImage,
		SalesSendTabCDUs,
		SalesSendTabEnumDiv,
		SalesSendTabTipoSituacao,
		SalesSendTabMotReg,
		DocFchDocForceR,
		SalesSendVersaoBelsaVia,
		SalesRegisterPDA,
		SalesSendRemoteQry,
		CMD_WRITE_DEVICE_INFO,
	}
}
