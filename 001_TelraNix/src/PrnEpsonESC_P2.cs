/*
 * Epson ESC/P 2 printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase
 * the printer identifier, the subkey name and the custom size names ending in 1.
 */
namespace TelraNix
{
	public class PrnEpsonESC_P2 : PrnBase
	{
		public enum PaperSize
		{
			A4,
			A5,
			B5,
			Letter,
			Legal,
			Executive,
			Custom
		}

		private const string PRN_SUBKEYNAME = "Epson ESC/P 2";
		private const string K_CustomSizeY = "CustomSizeY1";
		private const string K_CustomSizeX = "CustomSizeX1";
        
        public PrnEpsonESC_P2() :
            base(PrinterGraphic.Printer.EpsonESC_P2, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
