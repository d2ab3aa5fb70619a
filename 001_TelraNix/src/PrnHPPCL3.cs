/*
 * HP PCL printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase the
 * printer identifier, the subkey name and the custom size names ending in 0.
 */
namespace TelraNix
{
	public class PrnHPPCL3 : PrnBase
	{
		public enum PaperSize {
			A4,
			A5,
			B5,
			Letter,
			Legal,
			Executive,
			Custom
		}

		private const string PRN_SUBKEYNAME = "HP PCL";
		private const string K_CustomSizeY = "CustomSizeY0";
		private const string K_CustomSizeX = "CustomSizeX0";
        
        public PrnHPPCL3() :
            base(PrinterGraphic.Printer.HP_PCL_3, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY) {
        }
    }
}
