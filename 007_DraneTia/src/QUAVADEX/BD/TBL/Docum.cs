using System;
using System.Text;

namespace QUAVADEX.BD.TBL
{
	/// <summary>
	/// Classe que mantém as relações entre os documentos e o respectivo key
	/// os documentos são guardados na seguinte ordem 
	/// OFSETXX + I  Segunda chave / SERIE DO DOCUMENTO 
	/// OFSETXX 
	///		0 -> Entrada, 1-> Saida, 2-> Venda, 3-> Resumo, 4-> Compras, 5 -> Clientes
	/// /// I  Primeira chave / INDICE DENTRO DA SERIE
	/// </summary>
	public static class Docum
	{
		public const int OFFSET_DOCUMENTOS = 1024;	// Offset de uma categoria de documentos => 2ª parte do tpDoc, nr série
		public const int OFFSET_DOC_ENTR = 0;	// Documentos de Entrada
		public const int OFFSET_DOC_SAIDA = 2048;	// Documentos de Saída
		public const int OFFSET_DOC_VENDA = 4096;	// Documentos de Venda
		public const int OFFSET_DOC_RESUMO = 6144;	// Documentos de Resumo
		public const int OFFSET_ENC_FORN = 8192;	// Documentos de Encomendas a Fornecedores
		public const int OFFSET_ENC_CLI = 10240;	// Documentos de Encomendas de Clientes
		public const int OFFSET_FIM_DOCS = 12288;	// Documentos de Encomendas de Clientes
		/// <summary>
		/// Each MIN/MAX pair is block start + 1 through block start + 999. For example, V covers
		/// 4096+1 = 4097 to 4096+999 = 5095.
		/// </summary>
		public const int SERIE_E_MIN = 1;
		public const int SERIE_E_MAX = 999;
		public const int SERIE_F_MIN = 8193;
		public const int SERIE_F_MAX = 9191;
		public const int SERIE_C_MIN = 10241;
		public const int SERIE_C_MAX = 11239;
		public const int SERIE_V_MIN = 4097;
		public const int SERIE_V_MAX = 5095;
		public const int SERIE_S_MIN = 2049;
		public const int SERIE_S_MAX = 3047;
		/// <summary>
		/// These tests do not mask bit 15. A duplicate code (above 32767) gives a block index of 32
		/// or more, so every IsDoc* returns false for it.
		/// </summary>
		public static bool IsDocEntrada(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_DOC_ENTR; }
		/// <summary>
		/// String forms parse through Code, so they carry Code's length and format requirements. An
		/// unknown letter gives 0, which counts as an entry document.
		/// </summary>
		public static bool IsDocEntrada(string tpdoc) { return IsDocEntrada(Code(tpdoc)); }
		public static bool IsDocSaida(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_DOC_SAIDA / OFFSET_DOCUMENTOS; }
		public static bool IsDocSaida(string tpdoc) { return IsDocSaida(Code(tpdoc)); }
		public static bool IsDocVenda(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_DOC_VENDA / OFFSET_DOCUMENTOS; }
		public static bool IsDocVenda(string tpdoc) { return IsDocVenda(Code(tpdoc)); }
		public static bool IsDocResumo(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_DOC_RESUMO / OFFSET_DOCUMENTOS; }
		public static bool IsDocResumo(string tpdoc) { return IsDocResumo(Code(tpdoc)); }
		public static bool IsDocEncForn(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_ENC_FORN / OFFSET_DOCUMENTOS; }
		public static bool IsDocEncForn(string tpdoc) { return IsDocEncForn(Code(tpdoc)); }
		public static bool IsDocEncCli(uint tpdoc) { return GetCategDocPos(tpdoc) == OFFSET_ENC_CLI / OFFSET_DOCUMENTOS; }
		public static bool IsDocEncCli(string tpdoc) { return IsDocEncCli(Code(tpdoc)); }
		public static bool IsDocEnc(uint tpdoc) { return (IsDocEncCli(tpdoc) || IsDocEncForn(tpdoc)); }
		//////////////////////////////////////////////////////////////////////////////////
		// O nr de documentos não inclui os documentos duplicados
		public static char[] CategDoc()
		{
			char[] CATEG_DOCS = new char[] { 'E', '?', 'S', '?', 'V', '?', 'R', '?', 'F', '?', 'C', '?', '?', '?', '?', '?' };
			return CATEG_DOCS;
		}
		public static char GetCategDoc(uint tp)
		{
			// Masks bit 15 so that duplicate codes still index inside the 16-slot table.
			return CategDoc()[GetCategDocPos(tp & 0x7FFF)]; // Ignorar o bite caso seja duplicado
		}
		public static uint GetCategDocPos(uint tp)
		{
			return tp / OFFSET_DOCUMENTOS;
		}
		// OFFSET - "OFFSET_DOCUMENTOS"
		public static uint MakeTipoDoc(uint serie, uint serieN)
		{
			return (serie * OFFSET_DOCUMENTOS + serieN % OFFSET_DOCUMENTOS);
		}

		/// <summary>
		/// The SAF-T form drops zero padding. For example, 4097 gives "V1", and without the SAF-T
		/// flag it gives "V001". A type of 0 yields an empty string.
		/// </summary>
		public static string Decode(uint tpDoc, ulong nrDoc, bool isForSAFT)
		{
			uint col = tpDoc & 1023;
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			if (tpDoc != 0)
			{
				char idx = GetCategDoc(tpDoc);
				if (tpDoc > 32767) // Se o bit encontra-se preenchido é para repetir o documento
					idx = char.ToLower(idx);
				ss.AppendFormat(isForSAFT ? "{0}{1}" : "{0}{1:000}", idx, col);
				if (nrDoc != 0)
					ss.AppendFormat("/{0}", nrDoc);
			}
			return ss.ToString();
		}
		public static string Decode(uint tpDoc, ulong nrDoc)
		{
			return Decode(tpDoc, nrDoc, false);
		}
		public static string Decode(uint tpDoc)
		{
			return Decode(tpDoc, 0);
		}
		////////////////////////////////////////////////////////////////////////////////////////
		// Retorna o tipo de documento e o nr de documento, devolve o tipo de documento
		// "Nota de encomenda"  - 1001
		// "Fatura"				- 1001/65
		public static uint Code(string tpdoc, ref ulong nrDoc)
		{
			uint tpdoccode = 0;
			nrDoc = 0;
			if (tpdoc.Length != 0)
			{
				char[] cd = CategDoc();
				char idx = '\0';
				char chr = char.ToUpper(tpdoc[0]);
				// Encontra indice para o tipo de documento
				for (idx = '\0'; (idx < cd.Length) && (cd[idx] != chr); idx++) ;
				if (idx < cd.Length)
				{
					// Characters 1 to 3 must be digits, or Convert throws. Text shorter than 4
					// characters throws in Substring.
					tpdoccode = MakeTipoDoc(idx, Convert.ToUInt32(tpdoc.Substring(1, 3))); // Segundo carácter de documento valido/numerico até /
					if (tpdoc.Contains("/"))
						nrDoc = Convert.ToUInt64(tpdoc.Substring(5));
				}
			}
			return tpdoccode;
		}
		public static uint Code(string s)
		{
			ulong nr = 0;
			return Code(s, ref nr);
		}


	};
}
