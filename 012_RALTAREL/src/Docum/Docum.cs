/*
 * Packs a document type into a UInt32 as category position × 1024 plus a series in the low 10
 * bits. It converts between that value and a text code made of a category letter, a three-digit
 * series and an optional "/number". The category letter is chosen by tp / 1024 through the table
 * from CategDoc. The IsDoc methods compare that quotient against the lowest value of each range.
 */
using System;
using System.Text;

/*
Categorias do documento:

PARTE DE BAIXO (NºDoc < 32767)	PARTE DE CIMA (NºDoc > 32767)	PARTE DE CIMA (NºDoc > 32767)
Documentos                       Resumidos                       Encadeados
  
  Série 1-999: Entrada           Série 2049-3047: Saída          Série 8193-9191: Encomenda Fornecedor
  Documentos de Entrada          Série 4097-5095: Vendas         Série 10241-11239: Encomenda Cliente
                                 Série  6144-7142				
  
  Categoria bit 0x4000: Encadeada  Categoria bit 0x8000: Resumida
 
*/

namespace RALTAREL.Docum
{
  public static class  Docum
  {
    
    /*OffSet Para teste*/
    public const int OFFSET_DOCUMENTOS = 1024;
    public const int OFFSET_DOC_ENTR = 0;       // Documentos de Compra
    public const int OFFSET_DOC_SAIDA = 2048;   // Outros Documentos
    public const int OFFSET_DOC_VENDA = 4096;   // Documentos de Venda
    public const int OFFSET_DOC_RESUMO = 6144;  // Documentos Resumo
    public const int OFFSET_ENC_FORN = 8192;    // Encomendas de Fornecedores
    public const int OFFSET_ENC_CLI = 10240;    // Encomendas de Cliente
    public const int OFFSET_FIM_DOCS = 12288;

    public const int SERIE_E_MIN = (1);
    public const int SERIE_E_MAX = (999);
    public const int SERIE_F_MIN = (8193);
    public const int SERIE_F_MAX = (9191);
    public const int SERIE_C_MIN = (10241);
    public const int SERIE_C_MAX = (11239);
    public const int SERIE_V_MIN = (4097);
    public const int SERIE_V_MAX = (5095);
    public const int SERIE_S_MIN = (2049);
    public const int SERIE_S_MAX = (3047);

    public static bool IsDocEntrada(UInt32 tpdoc)
    {
        // With integer division the targets are 1/1024 = 0 here, 2049/1024 = 2 for S, 4097/1024 =
        // 4 for V, 6144/1024 = 6 for R, 8193/1024 = 8 for F and 10241/1024 = 10 for C. These
        // methods do not mask, so a value above 32767 matches none of them.
        return GetCategDocPos(tpdoc) == SERIE_E_MIN / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocEntrada(string tpdoc)
    {
        return IsDocEntrada(Code(tpdoc));
    }
    public static bool IsDocSaida(UInt32 tpdoc)
    {
        return GetCategDocPos(tpdoc) == SERIE_S_MIN / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocSaida(string tpdoc)
    {
        return IsDocSaida(Code(tpdoc));
    }

    public static bool IsDocVenda(UInt32 tpdoc)
    {
        return GetCategDocPos(tpdoc) == SERIE_V_MIN / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocVenda(string tpdoc)
    {
        return IsDocVenda(Code(tpdoc));
    }
    public static bool IsDocResumo(UInt32 tpdoc)
    {
        return GetCategDocPos(tpdoc) == OFFSET_DOC_RESUMO / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocResumo(string tpdoc)
    {
        return IsDocResumo(Code(tpdoc));
    }
    public static bool IsDocEncForn(UInt32 tpdoc)
    {
        return GetCategDocPos(tpdoc) == SERIE_F_MIN / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocEncForn(string tpdoc)
    {
        return IsDocEncForn(Code(tpdoc));
    }
    public static bool IsDocEncCli(UInt32 tpdoc)
    {
        return GetCategDocPos(tpdoc) == SERIE_C_MIN / OFFSET_DOCUMENTOS;
    }
    public static bool IsDocEncCli(string tpdoc)
    {
        return IsDocEncCli(Code(tpdoc));
    }
    public static char[] CategDoc()
    {
        // There are 16 slots, and the index is the category position. Unused positions hold '?'. A
        // new array is built on each call.
        char[] categ = new char[] { 'E', '?', 'S', '?', 'V', '?', 'R', '?', 'F', '?', 'C', '?', '?', '?', '?', '?' };
        return categ;
    }
    public static char GetCategDoc(UInt32 tp)
    {
        // The mask clears the 32768 bit before dividing, so a lowered category keeps its letter
        // position.
        return CategDoc()[GetCategDocPos(tp & 32767u)];
    }
    public static UInt32 GetCategDocPos(UInt32 tp)
    {
        return tp / OFFSET_DOCUMENTOS;
    }
    public static UInt32 MakeTipoDoc(UInt32 serie, UInt32 serieN)
    {
        // serieN is reduced modulo 1024 so it cannot spill into the category. Example:
        // MakeTipoDoc(4, 97) = 4096 + 97 = 4193, and MakeTipoDoc(4, 1121) gives the same value.
        return serie * Docum.OFFSET_DOCUMENTOS + serieN % Docum.OFFSET_DOCUMENTOS;
    }
    public static  string Decode(UInt32 tpDoc, UInt64 nrDoc)
    {
      StringBuilder s = new StringBuilder();
      UInt32  serie = tpDoc & (OFFSET_DOCUMENTOS - 1);   // & 01111111111b
      if (tpDoc != 0)
      {
        char categ = GetCategDoc(tpDoc);
        // Example: Decode(4193, 69) has category position 4 ('V') and series 4193 & 1023 = 97, so
        // it gives "V097/69". A tpDoc of 0 gives an empty string.
        if (tpDoc > 32767) // os Bits de 32768 em diante indicam se é encadeado ou resumido
          categ = Char.ToLower(categ);
        s.AppendFormat("{0}{1:000}", categ, serie);
        if (nrDoc != 0)
          s.AppendFormat("/{0}", nrDoc);
      }
      return s.ToString();
    }
    public static string Decode(UInt32 tpDoc)
    {
        return Decode(tpDoc, 0);
    }

    /// <summary>
    /// An empty string, or a first letter not found in CategDoc, returns 0. Characters 1 to 3 are
    /// read as the series, and when a '/' is present the number is read from index 5 on, which
    /// assumes the slash at index 4. Example: "v097/69" uppercases to 'V' at position 4, giving
    /// 4193 with nrDoc 69.
    /// </summary>
    public static UInt32 Code(String tpdoc, ref UInt64 nrDoc)
    {
        /* esperado uma string assim: C2500/69*/
        UInt32 ret = 0;
        nrDoc = 0;
        if (tpdoc.Length > 0)
        {
            char[] categ = CategDoc();
            char tipo;
            char ca = Char.ToUpper(tpdoc[0]);
            // Linear search that leaves tipo at the matching position, or at 16 when there is no
            // match.
            for (tipo = (char)0; tipo < categ.Length && categ[tipo] != ca; tipo++) ;
            if (tipo < categ.Length)
            {
                ret = MakeTipoDoc(tipo, Convert.ToUInt32(tpdoc.Substring(1, 3)));
                if (tpdoc.Contains("/"))
                    nrDoc = Convert.ToUInt64(tpdoc.Substring(5));
            }
        }
        return ret;
    }
    public static UInt32 Code(string s)
    {
        // The document number is parsed into a throwaway and discarded.
        UInt64 dummy = 0;
        return Code(s, ref dummy);
    }
  }
}
