/*
 * MP-300 roll-paper printer. The constructor passes PrnBase the printer identifier, the subkey
 * name and the custom size X and Y names ending in 16.
 */
namespace TelraNix
{
	public class PrnMP_300 : PrnBase
	{
		public enum PaperSize
		{
			RollPaper,
			Custom
		}

		private const string PRN_SUBKEYNAME = "MP-300";
		private const string K_CustomSizeY = "CustomSizeY16";
		private const string K_CustomSizeX = "CustomSizeX16";
        
        public PrnMP_300() :
            base(PrinterGraphic.Printer.MP_300, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
		{
		}
    }
}
