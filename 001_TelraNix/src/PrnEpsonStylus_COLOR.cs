/*
 * Binds PrnBase's registry storage to the Epson Stylus COLOR model, under its own subkey with
 * CustomSizeX2 and CustomSizeY2. In PaperSize, A4 is 0 and Custom is 6.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for EpsonStylus_COLOR.
	/// </summary>
	public class PrnEpsonStylus_COLOR : PrnBase
	{
		private const string PRN_SUBKEYNAME = "Epson Stylus COLOR";
		private const string K_CustomSizeY = "CustomSizeY2";
		private const string K_CustomSizeX = "CustomSizeX2";

		public enum PaperSize{
			A4,
			A5,
			B5,
			Letter,
			Legal,
			Executive,
			Custom
		};

		public PrnEpsonStylus_COLOR():base(PrinterGraphic.Printer.EpsonStylus_COLOR, PrnEpsonStylus_COLOR.PRN_SUBKEYNAME, 
			PrnEpsonStylus_COLOR.K_CustomSizeX, PrnEpsonStylus_COLOR.K_CustomSizeY)
		{
		}
	}
}
