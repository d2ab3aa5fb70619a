/*
 * Binds PrnBase's registry storage to the Intermec PB42/50/51 model, under its own subkey with
 * CustomSizeX20 and CustomSizeY20.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for Intermec_PB42_50_51.
	/// </summary>
	public class PrnIntermec_PB42_50_51 : PrnBase
	{
		private const string PRN_SUBKEYNAME = "Intermec PB42/50/51";
		private const string K_CustomSizeY = "CustomSizeY20";
		private const string K_CustomSizeX = "CustomSizeX20";

		/// <summary>
		/// The order differs from PB2/3: FourInchRollPaper is 0, Custom 1, TwoInchRollPaper 2 and
		/// ThreeInchRollPaper 3.
		/// </summary>
		public enum PaperSize{FourInchRollPaper, Custom, TwoInchRollPaper, ThreeInchRollPaper};

		public PrnIntermec_PB42_50_51():base(PrinterGraphic.Printer.Intermec_PB42_50_51, PrnIntermec_PB42_50_51.PRN_SUBKEYNAME, 
			PrnIntermec_PB42_50_51.K_CustomSizeX, PrnIntermec_PB42_50_51.K_CustomSizeY)
		{
		}
	}
}
