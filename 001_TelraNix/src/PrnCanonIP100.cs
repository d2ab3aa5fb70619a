/*
 * Canon IP100 printer with six fixed paper sizes plus Custom (6). The constructor passes PrnBase
 * the printer identifier, the subkey name and the custom size names ending in 14.
 */
namespace TelraNix
{
	public class PrnCanonIP100 : PrnBase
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

		private const string PRN_SUBKEYNAME = "Canon IP100";
		private const string K_CustomSizeY = "CustomSizeY14";
		private const string K_CustomSizeX = "CustomSizeX14";
        
        public PrnCanonIP100() :
            base(PrinterGraphic.Printer.CanonIP100, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }
    }
}
