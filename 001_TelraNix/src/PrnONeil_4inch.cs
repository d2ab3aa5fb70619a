/*
 * Binds PrnBase's registry storage to the O'Neil 4 inch model, under its own subkey with
 * CustomSizeX17 and CustomSizeY17. In PaperSize, RollPaper is 0 and Custom is 1.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for ONeil_4inch.
	/// </summary>
	public class PrnONeil_4inch: PrnBase
	{
		private const string PRN_SUBKEYNAME = "O'Neil 4 inch";
		private const string K_CustomSizeY = "CustomSizeY17";
		private const string K_CustomSizeX = "CustomSizeX17";

		public enum PaperSize{
			RollPaper, 
			Custom
		};

		public PrnONeil_4inch():base(PrinterGraphic.Printer.ONeil_4inch, PrnONeil_4inch.PRN_SUBKEYNAME,
			PrnONeil_4inch.K_CustomSizeX, PrnONeil_4inch.K_CustomSizeY)
		{
		}
	}
}
