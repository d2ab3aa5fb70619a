/*
 * Binds PrnBase's registry storage to the Partner M1POS model, under the "M1POS" subkey with
 * CustomSizeX12 and CustomSizeY12. In PaperSize, RollPaper is 0 and Custom is 1.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for PartnerM1POS.
	/// </summary>
	public class PrnPartnerM1POS : PrnBase
	{
		private const string PRN_SUBKEYNAME = "M1POS";
		private const string K_CustomSizeY = "CustomSizeY12";
		private const string K_CustomSizeX = "CustomSizeX12";

		public enum PaperSize{RollPaper, Custom};

		public PrnPartnerM1POS():base(PrinterGraphic.Printer.PartnerM1POS, PrnPartnerM1POS.PRN_SUBKEYNAME, 
			PrnPartnerM1POS.K_CustomSizeX, PrnPartnerM1POS.K_CustomSizeY)
		{
		}
	}
}
