/*
 * Shared constants and small conversions. Document type codes pack a category as a multiple of
 * 1024 plus a series below 1024. Dates move between eight-digit integers and dash-separated text,
 * numbers are rounded to a fixed number of decimals, and single bits are set and read in flag
 * integers.
 */
using System;

namespace TI_PDA.Util
{
    public static class MyUtil
    {
        public const int SMARTGRID_ROWHEIGHT = 18;
        /// <summary>
        /// Each OFFSET_ value is a category times this divisor, so GetCategDoc(OFFSET_DOC_SAIDA) =
        /// 2048 / 1024 = 2.
        /// </summary>
        public const int OFFSET_DOCUMENTOS = 1024;
        public const int OFFSET_DOC_ENTR = 0;
        public const int OFFSET_DOC_SAIDA = 2048;
        public const int OFFSET_DOC_VENDA = 4096;
        public const int OFFSET_DOC_RESUMO = 6 * 1024;
        public const int OFFSET_ENC_FORN = 8 * 1024;
        public const int OFFSET_ENC_CLI = 10 * 1024;
        public const int OFFSET_FIM_DOCS = 12 * 1024;

        //Constantes
        public const short MAXLEN_DESCART = 64;
        public const short MAXLEN_CODART = 18;
        public const short MAXLEN_CODUNL = 29;
        public const short MAXLEN_NSERIE = 25;
        public const short MINLEN_NSERIE = 8;
        public const short MAXLEN_LOTE = 25;
        public const short MAX_DECIMALDIGIT = 3;
        public const short MAX_DECIMALINT = 9;
        public const short MAXLEN_OBS = 32;

        public const short MAXLEN_NOME = 200;
        public const short MAXLEN_MORADA = 100;
        public const short MAXLEN_LOCAL = 100;
        public const short MAXLEN_CODPOST = 60;
        public const short MAXLEN_NIF = 16;
        public const short MAXLEN_TELEF = 50;
        public const short MAXLEN_TELEM = 15;
        public const short MAXLEN_FAX = 15;
        public const short MAXLEN_EMAIL = 50;
        public const short MAXLEN_IBAN = 30;
        public const short MAXLEN_OBSTERC = 64;
        public const short MAXLEN_TAXA_IVA = 10;
        public const short MAXLEN_INTQTD = 6;
        public const short MAXLEN_NUMQTD = 10;
        public const double MAXQTD = 999999.999;

        public static string SetDate(int date)
        {
            // Inserts a dash after the fourth digit and then, counting that dash, at position 7,
            // so 12345678 becomes "1234-56-78". Numbers with fewer than six characters make Insert
            // throw ArgumentOutOfRangeException.
            string adate = date.ToString().Insert(4, "-").Insert(7, "-");
            return adate;
        }

        public static int GetDate(string date)
        {
            // A null or empty string, a string without exactly three dash-separated parts, and
            // parts that do not parse all give the same fixed fallback value.
            if (String.IsNullOrEmpty(date))
            {
                return 20001201;
            }

            string[] buffer = date.Split('-');
            if (buffer.Length != 3)
            {
                return 20001201;
            }

            try
            {
                // The parts are joined without padding: "1234-56-78" gives 12345678, but
                // "1234-5-6" gives 123456.
                return Convert.ToInt32(buffer[0] + buffer[1] + buffer[2]);
            }
            catch{ }
            return 20001201;
        }

        public static uint GetCategDoc(uint tp)
        {
            return tp / OFFSET_DOCUMENTOS;
        }

        public static uint MakeTipoDoc(uint cat, uint serie)
        {
            // The series wraps at 1024: MakeTipoDoc(2, 1030) = 2048 + 6 = 2054, and
            // GetCategDoc(2054) = 2.
            return cat * OFFSET_DOCUMENTOS + serie % OFFSET_DOCUMENTOS;
        }

        public static double GetDefaultNumber(double n, short nCasasDecimais)
        {
            // Rounds through text. For example, 2.34567 with 3 decimals becomes "2.346" and then
            // 2.346. The string is produced and read back with the current culture.
            return Convert.ToDouble(n.ToString("N" + nCasasDecimais));
        }

        public static double GetDefaultNumber()
        {
            // Both shorter overloads round to MAX_DECIMALDIGIT, which is 3 decimals.
            return GetDefaultNumber(0,MAX_DECIMALDIGIT);
        }

        public static double GetDefaultNumber(double n)
        {
            return GetDefaultNumber(n, MAX_DECIMALDIGIT);
        }

        public static int SetBit(ref int nr, short bitPos, bool isON)
        {
            if (isON)
            {
                // Example: nr 5 with bit 1 turned on gives 7, and with bit 0 turned off gives 4.
                // The new value is written through nr and also returned.
                nr = nr | (1 << bitPos);
            }
            else
            {
                nr = nr & ~(1 << bitPos);
            }

            return nr;
        }

        public static int SetBit(ref short nr, short bitPos, bool isON)
        {
            if (isON)
            {
                // The result is narrowed back to short, so turning on bit 15 makes nr negative.
                nr = (short)(nr | (1 << bitPos));
            }
            else
            {
                nr = (short)(nr & ~(1 << bitPos));
            }

            return nr;
        }

        public static bool GetBit(int nr, int bitPos)
        {

            // The shift binds more tightly than &, so this tests nr & (1 << bitPos).
            if ((nr & 1 << bitPos) == 0)
            {
                return false;
            }
            return true;
        }
    }
}
