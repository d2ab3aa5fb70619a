/*
 * SP-T8 roll-paper printer. The constructor passes PrnBase the printer identifier, the subkey name
 * and the custom size X and Y names ending in 13.
 */
namespace TelraNix
{
	public class PrnSP_T8 : PrnBase
	{
		public enum PaperSize
		{
			RollPaper,
			Custom
		}

		private const string PRN_SUBKEYNAME = "SP-T8";
		private const string K_CustomSizeY = "CustomSizeY13";
		private const string K_CustomSizeX = "CustomSizeX13";
        
        public PrnSP_T8() :
            base(PrinterGraphic.Printer.SP_T8, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
