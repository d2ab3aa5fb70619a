/*
 * Packs a document type into one unsigned integer and converts it to and from text such as
 * "S001/15". The value divided by 1024 is a category position, whose letter comes from the
 * 16-entry CategDoc table. The low 10 bits hold the series number, and a value above 32767 prints
 * its letter in lower case. Code parses text and builds the value with MakeTipoDoc, Decode formats
 * it through GetCategDoc, and the IsDoc* tests compare the position against the even slots that
 * the OFFSET constants mark.
 */
using System;
using System.Text;

namespace RALTAREL.Docum
{
	public static class Docum
	{
		/// <summary>
		/// Each category spans two 1024-wide blocks, so the offsets step by 2048 and land on
		/// positions 0, 2, 4 … 10, the values the IsDoc* tests compare against; e.g.
		/// OFFSET_DOC_VENDA = 4096 and 4096 / 1024 = 4.
		/// </summary>
		public const int OFFSET_DOCUMENTOS   =  0x0400;
		public const int OFFSET_DOC_ENTR     =  0 * OFFSET_DOCUMENTOS;
		public const int OFFSET_DOC_SAIDA    =  2 * OFFSET_DOCUMENTOS;
		public const int OFFSET_DOC_VENDA    =  4 * OFFSET_DOCUMENTOS;
		public const int OFFSET_DOC_RESUMO   =  6 * OFFSET_DOCUMENTOS;
		public const int OFFSET_ENC_FORN     =  8 * OFFSET_DOCUMENTOS;
		public const int OFFSET_ENC_CLI      =  10 * OFFSET_DOCUMENTOS;
		public const int OFFSET_FIM_DOCS     =  12 * OFFSET_DOCUMENTOS;

		/// <summary>
		/// Series numbers run 1 to 999 inside a category, which fits in the 10 bits (0..1023) that
		/// MakeTipoDoc and Decode reserve for them.
		/// </summary>
		public const int SERIE_E_MIN         =  OFFSET_DOC_ENTR + 1;
		public const int SERIE_E_MAX         =  OFFSET_DOC_ENTR + 999;

		public const int SERIE_F_MIN         =  OFFSET_ENC_FORN + 1;
		public const int SERIE_F_MAX         =  OFFSET_ENC_FORN + 999;

		public const int SERIE_C_MIN         =  OFFSET_ENC_CLI + 1;
		public const int SERIE_C_MAX         =  OFFSET_ENC_CLI + 999;

		public const int SERIE_V_MIN         =  OFFSET_DOC_VENDA + 1;
		public const int SERIE_V_MAX         =  OFFSET_DOC_VENDA + 999;

		public const int SERIE_S_MIN         =  OFFSET_DOC_SAIDA + 1;
		public const int SERIE_S_MAX         =  OFFSET_DOC_SAIDA + 999;


		// Documentos
		public static bool IsDocEntrada(uint tpdoc)   { return (Docum.GetCategDocPos(tpdoc) == 0); }
		/// <summary>
		/// The string overloads parse with Code first, so they throw on the same malformed text
		/// Code rejects, and an unknown letter gives 0, which tests as an entry document.
		/// </summary>
		public static bool IsDocEntrada(string tpdoc) { return IsDocEntrada(Docum.Code(tpdoc)); }
		public static bool IsDocSaida(uint tpdoc)     { return (Docum.GetCategDocPos(tpdoc) == 2); }
		public static bool IsDocSaida(string tpdoc)   { return IsDocSaida(Docum.Code(tpdoc)); }
		public static bool IsDocVenda(uint tpdoc)     { return (Docum.GetCategDocPos(tpdoc) == 4); }
		public static bool IsDocVenda(string tpdoc)   { return IsDocVenda(Docum.Code(tpdoc)); }
		public static bool IsDocResumo(uint tpdoc)    { return (Docum.GetCategDocPos(tpdoc) == 6); }
		public static bool IsDocResumo(string tpdoc)  { return IsDocResumo(Docum.Code(tpdoc)); }
		public static bool IsDocEncForn(uint tpdoc)   { return (Docum.GetCategDocPos(tpdoc) == 8); }
		public static bool IsDocEncForn(string tpdoc) { return IsDocEncForn(Docum.Code(tpdoc)); }
		public static bool IsDocEncCli(uint tpdoc)    { return (Docum.GetCategDocPos(tpdoc) == 10); }
		public static bool IsDocEncCli(string tpdoc)  { return IsDocEncCli(Docum.Code(tpdoc)); }

		/// <summary>
		/// A new array is built on every call; the index is the category position, and '?' fills
		/// the odd slots and slots 12 to 15.
		/// </summary>
		public static char[] CategDoc()
		{
			return new char[]{'E','?','S','?','V','?','R','?','F','?','C','?','?','?','?','?'};
		}

		public static char GetCategDoc(uint tp)
		{
			// Masking with 32767 drops bit 15, the lower-case marker that Decode tests, before the
			// position is taken.
			return CategDoc()[Docum.GetCategDocPos(tp & 32767)];
		}

		public static uint GetCategDocPos(uint tp)
		{
			return tp / 1024;
		}

		/// <summary>
		/// serieN % 1024 keeps the series inside the low 10 bits so it cannot spill into the
		/// category; e.g. MakeTipoDoc(2, 1) = 2049.
		/// </summary>
		public static uint MakeTipoDoc(uint serie, uint serieN)
		{
			return serie * 1024 + serieN % 1024;
		}

		public static String Decode(uint tpDoc, ulong nrDoc)
		{
			// Trace: tpDoc 2049 and nrDoc 15 give serieN 1 and letter 'S', producing "S001/15". A
			// zero tpDoc yields an empty string, and a zero nrDoc leaves out the "/" part.
			uint serieN = tpDoc & 1023;
			StringBuilder s = new StringBuilder();
			if (tpDoc != 0)
			{
				char c = Docum.GetCategDoc(tpDoc);
				if (tpDoc > 32767)
					c = char.ToLower(c);
				s.AppendFormat("{0}{1:000}", c, serieN);
				if (nrDoc != 0)
					s.AppendFormat("/{0}", nrDoc);
			}
			return s.ToString();
		}

		public static String Decode(uint tpDoc)
		{
			return Docum.Decode(tpDoc,0);
		}

		/// <summary>
		/// Expects a fixed layout: one letter, three series digits, then optionally "/" at index 4
		/// followed by the number. For example, "V012/34" gives 4*1024+12 = 4108 with nrDoc 34.
		/// Text shorter than four characters or with non-digits throws from Substring or Convert,
		/// an unknown letter returns 0, and since the letter is upper-cased the lower-case marker
		/// is never set.
		/// </summary>
		public static uint Code(string tpdoc, ref ulong nrDoc)
		{
			uint retVal = 0;
			nrDoc = 0;
			if (tpdoc.Length > 0)
			{
				char [] cat = Docum.CategDoc();
				char pos = '\0';
				char get = Char.ToUpper(tpdoc[0]);
				pos = (char)0;
				while (pos < cat.Length && cat[pos]!=get)
					pos++;
				if (pos < cat.Length)
				{
					retVal = Docum.MakeTipoDoc(pos, Convert.ToUInt32(tpdoc.Substring(1, 3)));
					if (tpdoc.Contains("/"))
						nrDoc = Convert.ToUInt64(tpdoc.Substring(5));
				}
			}
			return retVal;
		}

		public static uint Code(string s)
		{
			ulong d = 0;
			return Docum.Code(s, ref d);
		}
	}
}
