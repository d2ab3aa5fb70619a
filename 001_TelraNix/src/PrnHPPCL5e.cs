/*
 * HP PCL 5e printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase the
 * printer identifier, the subkey name and the custom size names ending in 19.
 */
namespace TelraNix
{
	public class PrnHPPCL5e : PrnBase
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

		private const string PRN_SUBKEYNAME = "HP PCL 5e";
		private const string K_CustomSizeY = "CustomSizeY19";
		private const string K_CustomSizeX = "CustomSizeX19";
        
        public PrnHPPCL5e() :
            base(PrinterGraphic.Printer.HP_PCL_5e, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
