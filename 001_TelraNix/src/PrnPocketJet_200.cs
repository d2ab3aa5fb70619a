/*
 * PocketJet 200 printer offering A4, Letter and Legal plus Custom (3). The constructor passes
 * PrnBase the printer identifier, the subkey name and the custom size names ending in 4.
 */
namespace TelraNix
{
	public class PrnPocketJet_200 : PrnBase
	{
        public enum PaperSize
		{
            A4,
            Letter,
            Legal,
			Custom
		}

		private const string PRN_SUBKEYNAME = "PocketJet 200";
		private const string K_CustomSizeY = "CustomSizeY4";
		private const string K_CustomSizeX = "CustomSizeX4";
        
        public PrnPocketJet_200() :
            base(PrinterGraphic.Printer.PocketJet_200, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY) {
        }
    }
}
