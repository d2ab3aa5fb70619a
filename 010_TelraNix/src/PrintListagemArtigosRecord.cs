/*
 * Plain data records filled by listing sources and read by the parsers' GetValue; text fields
 * start empty and numbers start at zero.
 */
namespace TelraNix
{
    public class PrintArtigoRecord
    {
        public string CodArt = string.Empty;
        public string DesignArt = string.Empty;
        public string DesignArt01 = string.Empty;
        public short TxIVA = 0;

        public decimal Qtd = 0;
        public decimal QtdA = 0;
        public decimal Preco = 0;
        public long QtdLog = 0;

        public decimal QtdV = 0;
        public decimal QtdE = 0;
        public decimal QtdS = 0;

        /// <summary>
        /// Agr stays null unless set; the parsers then print blanks and zeros for the NS, LT, DV,
        /// QD and QDL tags.
        /// </summary>
        public PrintArtigoAgrRecord Agr = null;

        public PrintArtigoRecord() { }
    }

    public class PrintArtigoAgrRecord
    {
        public string NrSerie = string.Empty;
        public string Lote = string.Empty;
        public string DtVal = string.Empty;
        public decimal Qtd = 0;
        public long QtdLog = 0;

        public PrintArtigoAgrRecord() { }
    }
}
