/*
 * HP PCL3GUI printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase
 * the printer identifier, the subkey name and the custom size names ending in 23.
 */
namespace TelraNix
{
	public class PrnHP_PCL3GUI : PrnBase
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

		private const string PRN_SUBKEYNAME = "HP PCL3GUI";
		private const string K_CustomSizeY = "CustomSizeY23";
		private const string K_CustomSizeX = "CustomSizeX23";
        
        public PrnHP_PCL3GUI() :
            base(PrinterGraphic.Printer.HP_PCL3GUI, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
