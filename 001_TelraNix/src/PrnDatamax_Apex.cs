/*
 * Datamax Apex printer with two-, three- and four-inch roll paper plus Custom (3). The constructor
 * passes PrnBase the printer identifier, the subkey name and the custom size names.
 */
namespace TelraNix
{
	public class PrnDatamax_Apex : PrnBase
	{
		public enum PaperSize
		{
			TwoInchRollPaper,
			ThreeInchRollPaper,
			FourInchRollPaper,
			Custom
		}

		private const string PRN_SUBKEYNAME = "Datamax Apex";
		private const string K_CustomSizeY = "CustomSizeY22";
		private const string K_CustomSizeX = "CustomSizeX22";
        
        public PrnDatamax_Apex() :
            base(PrinterGraphic.Printer.Datamax_Apex, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
		{
		}
    }
}
