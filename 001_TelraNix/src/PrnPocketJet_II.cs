/*
 * Binds PrnBase's registry storage to the PocketJet II model, under its own subkey with
 * CustomSizeX3 and CustomSizeY3. PaperSize runs A4 0, Letter 1, Legal 2, Custom 3.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for PocketJet_II.
	/// </summary>
	public class PrnPocketJet_II : PrnBase
	{
		private const string PRN_SUBKEYNAME = "PocketJet II";
		private const string K_CustomSizeY = "CustomSizeY3";
		private const string K_CustomSizeX = "CustomSizeX3";

		public enum PaperSize{A4,Letter,Legal,Custom};

		public PrnPocketJet_II():base(PrinterGraphic.Printer.PocketJet_II, PrnPocketJet_II.PRN_SUBKEYNAME, 
			PrnPocketJet_II.K_CustomSizeX, PrnPocketJet_II.K_CustomSizeY)
		{
		}
	}
}
