/*
 * Ties PrnBase's registry storage to the Adobe PDF file printer: settings go under the "Adobe PDF
 * file" subkey, and the custom paper size under CustomSizeX9 and CustomSizeY9.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for AdobePDF.
	/// </summary>
	public class PrnAdobePDF:PrnBase
	{
		private const string PRN_SUBKEYNAME = "Adobe PDF file";
		private const string K_CustomSizeY = "CustomSizeY9";
		private const string K_CustomSizeX = "CustomSizeX9";

		public enum PaperSize{A4,A3,A5,B5,Letter,Legal,Executive,Custom};

		public PrnAdobePDF():base(PrinterGraphic.Printer.AdobePDFfile, PrnAdobePDF.PRN_SUBKEYNAME, PrnAdobePDF.K_CustomSizeX, 
			PrnAdobePDF.K_CustomSizeY)
		{
		}
	}
}
