/*
 * Canon iP90 printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase
 * the printer identifier, the subkey name and the custom size names ending in 11.
 */
namespace TelraNix
{
	public class PrnCanonIP90 : PrnBase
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

		private const string PRN_SUBKEYNAME = "Canon iP90";
		private const string K_CustomSizeY = "CustomSizeY11";
		private const string K_CustomSizeX = "CustomSizeX11";
        
        public PrnCanonIP90() :
            base(PrinterGraphic.Printer.CanonIP90, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
