/*
 * Binds PrnBase's registry storage to the Intermec PB2/3 model, under the "Intermec PB2/3" subkey
 * with CustomSizeX21 and CustomSizeY21. In PaperSize, TwoInchRollPaper is 0 and Custom is 3.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for Intermec_PB2_3.
	/// </summary>
	public class PrnIntermec_PB2_3 : PrnBase
	{
		private const string PRN_SUBKEYNAME = "Intermec PB2/3";
		private const string K_CustomSizeY = "CustomSizeY21";
		private const string K_CustomSizeX = "CustomSizeX21";

		public enum PaperSize{TwoInchRollPaper,ThreeInchRollPaper,FourInchRollPaper,Custom};

		public PrnIntermec_PB2_3(): base(PrinterGraphic.Printer.Intermec_PB2_3, PrnIntermec_PB2_3.PRN_SUBKEYNAME, 
			PrnIntermec_PB2_3.K_CustomSizeX, PrnIntermec_PB2_3.K_CustomSizeY)
		{
		}
	}
}
