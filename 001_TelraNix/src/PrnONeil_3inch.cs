/*
 * O'Neil three-inch roll-paper printer. The constructor passes PrnBase the printer identifier, the
 * subkey name and the custom size X and Y names ending in 18.
 */
namespace TelraNix
{
	public class PrnONeil_3inch : PrnBase
	{
		public enum PaperSize
		{
			RollPaper,
			Custom
		}

		private const string PRN_SUBKEYNAME = "O'Neil 3 inch";
		private const string K_CustomSizeY = "CustomSizeY18";
		private const string K_CustomSizeX = "CustomSizeX18";
        
        public PrnONeil_3inch() :
            base(PrinterGraphic.Printer.ONeil_3inch, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
