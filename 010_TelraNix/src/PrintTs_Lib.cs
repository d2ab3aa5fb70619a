/*
 * Declares the record classes and abstract printing bases for current-account documents, cash
 * sheets, account listings, single documents and document listings, plus the static Docum helper
 * for document-type codes. Record classes are plain public-field holders whose strings start as
 * empty strings, so a reader never sees null before a value is loaded. Each abstract class derives
 * from PrintBase, keeps its constructor arguments in protected fields, and exposes the current
 * record through properties whose setters are protected, so subclasses fill them and callers only
 * read. Docum packs a category index and a series number into one uint as category * 1024 +
 * series, and converts that number to and from text such as "F007/234".
 */
using System;
using System.Text;

namespace TelraNix
{
	#region PrintRecord_CCorrente
	/// <summary>
	/// Row of a current-account print; every string field defaults to empty, while the numeric
	/// fields default to zero.
	/// </summary>
	public class PrintRecordCCorrente
	{
		public long NrDoc;
		public decimal Valor;
		public decimal Saldo;
		public string DtLan = string.Empty;
		public string DtLim = string.Empty;
		public string TpDoc = string.Empty;
		public string Nome = string.Empty;
		public string Obs = string.Empty;
		public string Ref = string.Empty;
		public string Design = string.Empty;
	}
	#endregion
	#region PrintCCorrente_Doc
	/// <summary>
	/// Base for printing one current-account document; a subclass supplies IsCliente and IsCredito
	/// and fills CCRec, CCDoc and TerRec through their protected setters.
	/// </summary>
	public abstract class PrintDocCCorrente : PrintBase
	{
		protected long m_aiDoc;
		protected long m_tpDoc;
		protected long m_nrDoc;

		#region METODOS ABRTSTRACT
		public abstract bool IsCliente();
		public abstract bool IsCredito();
		#endregion METODOS ABSTRACT

		#region CONSTRUCTORS 

		/// <summary>
		/// Identifies the document by type and number; m_aiDoc stays at its default of zero on this
		/// path.
		/// </summary>
		public PrintDocCCorrente(long tpdoc, long nrdoc)
		{
			m_tpDoc = tpdoc;
			m_nrDoc = nrdoc;
		}
		/// <summary>
		/// Identifies the document by m_aiDoc alone; chaining to this(0, 0) sets m_tpDoc and
		/// m_nrDoc to zero before m_aiDoc is assigned.
		/// </summary>
		public PrintDocCCorrente(long aidoc) : this(0, 0) { m_aiDoc = aidoc; }

		#endregion CONSTRUCTORS 

		#region Properties

		public PrintRecordCCorrente CCRec { get; protected set; }
		public PrintRecordCCorrente CCDoc { get; protected set; }
		public PrintTercRecord TerRec { get; protected set; }

		#endregion Properties
	}
	#endregion
	#region PrintCCorrente_FolhaCaixa
	/// <summary>
	/// Row of a cash-sheet print; it differs from PrintRecordCCorrente by carrying NrCli and an int
	/// NrDoc, and it has no Ref field.
	/// </summary>
	public class PrintCCorrenteFolhaCaixaRecord
	{
		public int NrDoc;
		public decimal Valor;
		public decimal Saldo;
		public long NrCli;
		public string Nome = string.Empty;
		public string DtLan = string.Empty;
		public string DtLim = string.Empty;
		public string TpDoc = string.Empty;
		public string Design = string.Empty;
		public string Obs = string.Empty;
	}

	/// <summary>
	/// Base for the cash-sheet print; a subclass must supply the totals, the current row, the
	/// launch date and the series-end test.
	/// </summary>
	public abstract class PrintCCorrenteFolhaCaixa : PrintBase
	{
		protected TipoListagem m_TipoListagem = TipoListagem.Todos;
		#region Public ABSTRACT (Todas as classes derivadas necessitam de ter estes métodos)
		public abstract decimal GetToTalValor();
		public abstract decimal GetToTalSaldo();
		public abstract void SetMode(TipoListagem mode);
		public abstract PrintCCorrenteFolhaCaixaRecord CCRec { get; protected set; }
		public abstract bool IsEndSerie();
		
		public abstract string DataLanc { get; protected set; }
		#endregion Public ABSTRACT (Todas as classes derivadas necessitam de ter estes métodos)
	}
	#endregion

	#region PrintListagem_CCorrente
	/// <summary>
	/// Base for a current-account listing of one third party over a date range; the range limits
	/// are held as long values, not as dates.
	/// </summary>
	public abstract class PrintListagemCCorrente : PrintBase
	{
		protected long m_dateBeg;
		protected long m_dateEnd;
		protected long m_aiTerc;
		protected TipoListagem m_TipoListagem;

		#region Public ABSTRACT
		public abstract bool IsCliente();
		public abstract decimal ToTalValLct();
		public abstract decimal ToTalSaldo();
		#endregion Public ABSTRACT

		/// <summary>
		/// Only stores the four arguments; no check is made that datebeg is not after dateend.
		/// </summary>
		public PrintListagemCCorrente(long aiterc, TipoListagem tplistagem, long datebeg, long dateend)
		{
			m_aiTerc = aiterc;
			m_TipoListagem = tplistagem;
			m_dateBeg = datebeg;
			m_dateEnd = dateend;
		}

		#region Propriedades

		public PrintRecordCCorrente CCDoc { get; protected set; }
		public PrintTercRecord Terceiro { get; protected set; }

		#endregion Propriedades
	}
	#endregion

	#region PrintDoc

	/// <summary>
	/// Document-type codes split a uint into a category index (tp / 1024) and a series number (tp %
	/// 1024); example: category 8 with series 7 gives 8 * 1024 + 7 = 8199.
	/// </summary>
	static class Docum
	{
		/// <summary>
		/// Equals 1024, the width of one category block in the type code.
		/// </summary>
		public const int OFFSET_DOCUMENTOS         = (1 * 1024);

		/// <summary>
		/// Each OFFSET_ value is a category index times 1024, the first code in that category's
		/// block; the indices match the letter positions in CategDoc.
		/// </summary>
		public const int OFFSET_DOC_ENTR           = (0 * 1024);
		public const int OFFSET_DOC_SAIDA          = (2 * 1024);
		public const int OFFSET_DOC_VENDA          = (4 * 1024);
		public const int OFFSET_DOC_RESUMO         = (6 * 1024);
		public const int OFFSET_ENC_FORN           = (8 * 1024);
		public const int OFFSET_ENC_CLI            = (10 * 1024);
		/// <summary>
		/// Index 12 holds '?' in CategDoc, so this block has no category letter of its own.
		/// </summary>
		public const int OFFSET_FIM_DOCS           = (12 * 1024);

		/// <summary>
		/// Compares the block index without masking, so a code with bit 15 set (above 0x7FFF) gives
		/// an index of 32 or more and none of these tests is true for it.
		/// </summary>
		public static bool IsDocEntrada(uint tpdoc)   { return GetCategDocPos(tpdoc) == 0; }
		/// <summary>
		/// The string overloads parse through Code first; example: "S002" gives 2 * 1024 + 2 =
		/// 2050, whose block index is 2, so IsDocSaida returns true.
		/// </summary>
		public static bool IsDocEntrada(string tpdoc) { return IsDocEntrada(Code(tpdoc)); }

		public static bool IsDocSaida(uint tpdoc)     { return GetCategDocPos(tpdoc) == 2; }
		public static bool IsDocSaida(string tpdoc)   { return IsDocSaida(Code(tpdoc)); }

		public static bool IsDocVenda(uint tpdoc)     { return GetCategDocPos(tpdoc) == 4; }
		public static bool IsDocVenda(string tpdoc)   { return IsDocVenda(Code(tpdoc)); }

		public static bool IsDocResumo(uint tpdoc)    { return GetCategDocPos(tpdoc) == 6; }
		public static bool IsDocResumo(string tpdoc)  { return IsDocResumo(Code(tpdoc)); }

		public static bool IsDocEncForn(uint tpdoc)   { return GetCategDocPos(tpdoc) == 8; }
		public static bool IsDocEncForn(string tpdoc) { return IsDocEncForn(Code(tpdoc)); }

		public static bool IsDocEncCli(uint tpdoc)    { return GetCategDocPos(tpdoc) == 10; }
		public static bool IsDocEncCli(string tpdoc)  { return IsDocEncCli(Code(tpdoc)); }

		/// <summary>
		/// Each series range runs from base + 1 to base + 999; example: SERIE_F_MIN is 8193 and
		/// SERIE_F_MAX is 9191.
		/// </summary>
		public const int SERIE_E_MIN = (0 * 1024) + 1;
		public const int SERIE_E_MAX = (0 * 1024) + 999;

		public const int SERIE_F_MIN = (8 * 1024) + 1;
		public const int SERIE_F_MAX = (8 * 1024) + 999;

		public const int SERIE_C_MIN = (10 * 1024) + 1;
		public const int SERIE_C_MAX = (10 * 1024) + 999;

		public const int SERIE_V_MIN = (4 * 1024) + 1;
		public const int SERIE_V_MAX = (4 * 1024) + 999;

		public const int SERIE_S_MIN = (2 * 1024) + 1;
		public const int SERIE_S_MAX = (2 * 1024) + 999;

		#region Métodos privados

		/// <summary>
		/// Returns a new array on each call, indexed by category number: even positions hold the
		/// letters E, S, V, R, F and C, while odd positions and positions 12 and above hold '?'.
		/// </summary>
		public static char[] CategDoc()
		{
			char[] cat = new char[]
				{'E','?','S','?','V','?','R','?','F','?','C','?','?','?','?','?'};
			
			return cat;
		}

		/// <summary>
		/// Masks with 0x7FFF before taking the block index, so a code with bit 15 set maps to the
		/// same letter as the code without it.
		/// </summary>
		public static char GetCategDoc(uint tp) { return CategDoc()[GetCategDocPos(tp & 0x7FFFU)]; }

		/// <summary>
		/// Integer division drops the series number; example: 8199 / 1024 = 8.
		/// </summary>
		public static uint GetCategDocPos(uint tp) {return tp / 1024 ;}

		/// <summary>
		/// serieN % 1024 keeps the series inside its block; example: MakeTipoDoc(8, 1030) gives 8 *
		/// 1024 + 6 = 8198.
		/// </summary>
		public static uint MakeTipoDoc(uint serie, uint serieN) {return serie * 1024 + serieN % 1024;}

		#endregion Métodos privados


		#region Métodos públicos

		/// <summary>
		/// Example: tpDoc 8199 and nrDoc 234 give series 7 and letter 'F', so the output is
		/// "F007/234"; tpDoc 0 returns an empty string.
		/// </summary>
		public static string Decode(uint tpDoc, ulong nrDoc)
		{	// convert in doc representation "F007/234"
			
			// Taken before masking; for 0x8000 + 8199 = 40967 the result is still 7, because 40967
			// - 40 * 1024 = 7.
			uint actualSerieNr = tpDoc % 1024;
			StringBuilder buff = new StringBuilder();
			
			if (tpDoc != 0) {

				char cat = GetCategDoc(tpDoc);
				// A code above 0x7FFF prints its letter in lower case, so 40967 gives "f007".
				if (tpDoc > 0x7fff) cat = char.ToLower(cat);
				
				// The {1:000} format pads the series to three digits, so series 7 prints as "007".
				buff.AppendFormat("{0}{1:000}", cat, actualSerieNr);

				// A zero nrDoc leaves out the "/number" part, which is how the one-argument Decode
				// returns only the type text.
				if (nrDoc != 0) buff.AppendFormat("/{0}", nrDoc);
			}

			return buff.ToString();
		}

		public static string Decode(uint tpDoc)
		{
			return Decode(tpDoc, 0);
		}

		/// <summary>
		/// Inverse of Decode for text like "F007/234": the letter selects the category index,
		/// characters 1 to 3 give the series, and any text from index 5 on gives the document
		/// number; returns 0 and sets nrDoc to 0 when the input is empty or the letter is not in
		/// CategDoc.
		/// </summary>
		public static uint Code(string tpdoc, ref ulong nrDoc) // codifica doc da numeração visivel
		{	// recebe string como "[E|R|S|V|F|C|X|X]nnn" e devolve tpdoc ou 0 se erro
			uint tp = 0;
			
			// Reset before any parsing so that each early return leaves nrDoc at zero.
			nrDoc = 0;

			if (tpdoc.Length > 0) {
				
				char[] cat = CategDoc();
				int temp_char = 0;
				// The letter is upper-cased before the search, so "f007" codes the same as "F007"
				// and the result never has bit 15 set.
				char c = char.ToUpper(tpdoc[0]);

				// Linear search whose body is empty; it stops at the first matching position, or
				// at cat.Length when nothing matches.
				for(temp_char = 0 ; ((temp_char < cat.Length)&&(cat[temp_char] != c)); temp_char++);

				if (temp_char < cat.Length) {
					// Substring(1, 3) needs at least four characters and Convert.ToUInt32 needs
					// digits there, otherwise an exception propagates; example: "F007" gives
					// MakeTipoDoc(8, 7) = 8199.
					tp = MakeTipoDoc((uint)temp_char, Convert.ToUInt32(tpdoc.Substring(1,3)));

					// The number is read from index 5, which assumes the slash sits at index 4
					// right after the three series digits; example: "F007/234" yields nrDoc 234.
					if(tpdoc.Contains("/"))
						nrDoc = Convert.ToUInt64(tpdoc.Substring(5));
				}
			}

			return tp;
		}

		/// <summary>
		/// Convenience overload that parses the type and discards the document number.
		/// </summary>
		public static uint Code(string s)
		{
			ulong nrDoc = 0;
			return Code(s, ref nrDoc);
		}

		#endregion Métodos públicos
	}

	#region PrintTerc_Record
	/// <summary>
	/// Third-party data shared by the document and listing prints; it holds two address blocks,
	/// with the second set of fields ending in 2.
	/// </summary>
	public class PrintTercRecord
	{
		public long NrCli;
		public long NrFor;
		public string Nome = string.Empty;
		public string Morada = string.Empty;
		public string Localid = string.Empty;
		public string CodPostal = string.Empty;
		public string NIF = string.Empty;
		public string Morada2 = string.Empty;
		public string Localid2 = string.Empty;
		public string CodPostal2 = string.Empty;
	}
	#endregion

	#region PrintDoc_HeaderRecord
	/// <summary>
	/// Header of a printed document: totals, payment and shipping codes with their names, and
	/// per-rate VAT data in five parallel slots where TxIvaN, IvaIncidN and IvaValorN belong to the
	/// same slot N.
	/// </summary>
	public class PrintDocHeaderRecord
	{
		public long TpDocL;
		public short NrVias;
		public int NrArm;
		public long NrDoc;
		public short CPag;
		public short MPag;
		public decimal Desconto;
		public int OpNum;
		public int VnNum;
		public short MExp;
		public decimal TotGeral;
		public decimal TotBruto;
		public decimal TotLiqui;
		public decimal TotDesconts;
		public decimal TotIVA;
		public short TxIva0;
		public short TxIva1;
		public short TxIva2;
		public short TxIva3;
		public short TxIva4;
		public decimal IvaIncid0;
		public decimal IvaIncid1;
		public decimal IvaIncid2;
		public decimal IvaIncid3;
		public decimal IvaIncid4;
		public decimal IvaValor0;
		public decimal IvaValor1;
		public decimal IvaValor2;
		public decimal IvaValor3;
		public decimal IvaValor4;
		public decimal Troco;
		public string Data = string.Empty;
		public string DataV = string.Empty;
		public string Hora = string.Empty;
		public string Nome = string.Empty;
		public string TpDoc = string.Empty;
		public string DocID = string.Empty;
		public string CPagNome = string.Empty;
		public string MPagNome = string.Empty;
		public string Obs = string.Empty;
		public string OpNome = string.Empty;
		public string VnNome = string.Empty;
		public string MExpNome = string.Empty;
		public string CodGuiaTransporte = string.Empty;
		public string Ass = string.Empty;
		public string Ass_Var = string.Empty; //-> variaveis na assinatura
		public string Ass_Data = string.Empty;
						
		/// <summary>
		/// Thirty-one numbered string slots, followed by a second set with the same numbers and an
		/// N suffix; all of them start empty.
		/// </summary>
		public string CDU01	= string.Empty;
		public string CDU02	= string.Empty;
		public string CDU03	= string.Empty;
		public string CDU04	= string.Empty;
		public string CDU05	= string.Empty;
		public string CDU06	= string.Empty;
		public string CDU07	= string.Empty;
		public string CDU08	= string.Empty;
		public string CDU09	= string.Empty;
		public string CDU10	= string.Empty;
		public string CDU11	= string.Empty;
		public string CDU12	= string.Empty;
		public string CDU13	= string.Empty;
		public string CDU14	= string.Empty;
		public string CDU15	= string.Empty;
		public string CDU16	= string.Empty;
		public string CDU17	= string.Empty;
		public string CDU18	= string.Empty;
		public string CDU19	= string.Empty;
		public string CDU20	= string.Empty;
		public string CDU21	= string.Empty;
		public string CDU22	= string.Empty;
		public string CDU23	= string.Empty;
		public string CDU24	= string.Empty;
		public string CDU25	= string.Empty;
		public string CDU26	= string.Empty;
		public string CDU27	= string.Empty;
		public string CDU28	= string.Empty;
		public string CDU29	= string.Empty;
		public string CDU30	= string.Empty;
		public string CDU31	= string.Empty;

		public string CDU01N = string.Empty;
		public string CDU02N = string.Empty;
		public string CDU03N = string.Empty;
		public string CDU04N = string.Empty;
		public string CDU05N = string.Empty;
		public string CDU06N = string.Empty;
		public string CDU07N = string.Empty;
		public string CDU08N = string.Empty;
		public string CDU09N = string.Empty;
		public string CDU10N = string.Empty;
		public string CDU11N = string.Empty;
		public string CDU12N = string.Empty;
		public string CDU13N = string.Empty;
		public string CDU14N = string.Empty;
		public string CDU15N = string.Empty;
		public string CDU16N = string.Empty;
		public string CDU17N = string.Empty;
		public string CDU18N = string.Empty;
		public string CDU19N = string.Empty;
		public string CDU20N = string.Empty;
		public string CDU21N = string.Empty;
		public string CDU22N = string.Empty;
		public string CDU23N = string.Empty;
		public string CDU24N = string.Empty;
		public string CDU25N = string.Empty;
		public string CDU26N = string.Empty;
		public string CDU27N = string.Empty;
		public string CDU28N = string.Empty;
		public string CDU29N = string.Empty;
		public string CDU30N = string.Empty;
		public string CDU31N = string.Empty;
	}
	#endregion

	#region PrintDocLanRecord
	/// <summary>
	/// One line of a printed document, with article, quantities, unit prices, discount and the same
	/// two sets of 31 numbered string slots as the header.
	/// </summary>
	public class PrintDocLanRecord
	{
		public string CodArt = string.Empty;
		public string DesignArt = string.Empty;
		public string DesignArt01 = string.Empty;
		public short TxIVA;
		public decimal Qtd;
		public long QtdA;
		public decimal QtdBonus;
		public decimal QtdTot;
		public decimal UniBruto;
		public decimal UniLiqui;
		public decimal Desconto;
		public string Obs = string.Empty;

		/// <summary>
		/// Every numbered slot starts as an empty string, so unfilled slots print as blanks, not
		/// null.
		/// </summary>
		public string CDU01 = string.Empty;
		public string CDU02 = string.Empty;
		public string CDU03 = string.Empty;
		public string CDU04 = string.Empty;
		public string CDU05 = string.Empty;
		public string CDU06 = string.Empty;
		public string CDU07 = string.Empty;
		public string CDU08 = string.Empty;
		public string CDU09 = string.Empty;
		public string CDU10 = string.Empty;
		public string CDU11 = string.Empty;
		public string CDU12 = string.Empty;
		public string CDU13 = string.Empty;
		public string CDU14 = string.Empty;
		public string CDU15 = string.Empty;
		public string CDU16 = string.Empty;
		public string CDU17 = string.Empty;
		public string CDU18 = string.Empty;
		public string CDU19 = string.Empty;
		public string CDU20 = string.Empty;
		public string CDU21 = string.Empty;
		public string CDU22 = string.Empty;
		public string CDU23 = string.Empty;
		public string CDU24 = string.Empty;
		public string CDU25 = string.Empty;
		public string CDU26 = string.Empty;
		public string CDU27 = string.Empty;
		public string CDU28 = string.Empty;
		public string CDU29 = string.Empty;
		public string CDU30 = string.Empty;
		public string CDU31 = string.Empty;

		public string CDU01N = string.Empty;
		public string CDU02N = string.Empty;
		public string CDU03N = string.Empty;
		public string CDU04N = string.Empty;
		public string CDU05N = string.Empty;
		public string CDU06N = string.Empty;
		public string CDU07N = string.Empty;
		public string CDU08N = string.Empty;
		public string CDU09N = string.Empty;
		public string CDU10N = string.Empty;
		public string CDU11N = string.Empty;
		public string CDU12N = string.Empty;
		public string CDU13N = string.Empty;
		public string CDU14N = string.Empty;
		public string CDU15N = string.Empty;
		public string CDU16N = string.Empty;
		public string CDU17N = string.Empty;
		public string CDU18N = string.Empty;
		public string CDU19N = string.Empty;
		public string CDU20N = string.Empty;
		public string CDU21N = string.Empty;
		public string CDU22N = string.Empty;
		public string CDU23N = string.Empty;
		public string CDU24N = string.Empty;
		public string CDU25N = string.Empty;
		public string CDU26N = string.Empty;
		public string CDU27N = string.Empty;
		public string CDU28N = string.Empty;
		public string CDU29N = string.Empty;
		public string CDU30N = string.Empty;
		public string CDU31N = string.Empty;

		/// <summary>
		/// Last field of the line record, after both sets of numbered slots; it starts empty like
		/// the others.
		/// </summary>
		public string ListaLotes = string.Empty;
	}
	#endregion

	#region PrintDocLanAgrPecord
	/// <summary>
	/// Grouped document line holding serial number, batch and expiry date text next to the
	/// quantities and the two sets of numbered slots.
	/// </summary>
	public class PrintDocLanAgrRecord
	{
		public string CodArt = string.Empty;
		public string DesignArt = string.Empty;
		public decimal Qtd;
		public decimal QtdBonus;
		public decimal QtdTot;
		public string NrSerie = string.Empty;
		public string Lote = string.Empty;
		public string DtVal = string.Empty;

		public string CDU01 = string.Empty;
		public string CDU02 = string.Empty;
		public string CDU03 = string.Empty;
		public string CDU04 = string.Empty;
		public string CDU05 = string.Empty;
		public string CDU06 = string.Empty;
		public string CDU07 = string.Empty;
		public string CDU08 = string.Empty;
		public string CDU09 = string.Empty;
		public string CDU10 = string.Empty;
		public string CDU11 = string.Empty;
		public string CDU12 = string.Empty;
		public string CDU13 = string.Empty;
		public string CDU14 = string.Empty;
		public string CDU15 = string.Empty;
		public string CDU16 = string.Empty;
		public string CDU17 = string.Empty;
		public string CDU18 = string.Empty;
		public string CDU19 = string.Empty;
		public string CDU20 = string.Empty;
		public string CDU21 = string.Empty;
		public string CDU22 = string.Empty;
		public string CDU23 = string.Empty;
		public string CDU24 = string.Empty;
		public string CDU25 = string.Empty;
		public string CDU26 = string.Empty;
		public string CDU27 = string.Empty;
		public string CDU28 = string.Empty;
		public string CDU29 = string.Empty;
		public string CDU30 = string.Empty;
		public string CDU31 = string.Empty;

		public string CDU01N = string.Empty;
		public string CDU02N = string.Empty;
		public string CDU03N = string.Empty;
		public string CDU04N = string.Empty;
		public string CDU05N = string.Empty;
		public string CDU06N = string.Empty;
		public string CDU07N = string.Empty;
		public string CDU08N = string.Empty;
		public string CDU09N = string.Empty;
		public string CDU10N = string.Empty;
		public string CDU11N = string.Empty;
		public string CDU12N = string.Empty;
		public string CDU13N = string.Empty;
		public string CDU14N = string.Empty;
		public string CDU15N = string.Empty;
		public string CDU16N = string.Empty;
		public string CDU17N = string.Empty;
		public string CDU18N = string.Empty;
		public string CDU19N = string.Empty;
		public string CDU20N = string.Empty;
		public string CDU21N = string.Empty;
		public string CDU22N = string.Empty;
		public string CDU23N = string.Empty;
		public string CDU24N = string.Empty;
		public string CDU25N = string.Empty;
		public string CDU26N = string.Empty;
		public string CDU27N = string.Empty;
		public string CDU28N = string.Empty;
		public string CDU29N = string.Empty;
		public string CDU30N = string.Empty;
		public string CDU31N = string.Empty;
	}
	#endregion

	/// <summary>
	/// Base for printing one document; a subclass fills HdrRecord, LanRecord, LanAgrRecord and
	/// Terceiro and answers the entry, certificate and cancelled tests.
	/// </summary>
	public abstract class PrintDoc : PrintBase
	{
		protected long m_nrDoc;
		protected long m_tpDoc;
		protected long m_aiDoc;
		
		#region Public ABSTRATC
        public abstract bool IsDocEntrada();
		public abstract bool IsTpDocCertificado();
		
		public abstract string ListDocsE { get; protected set; }
		
        public abstract bool IsDocAnulado();
		#endregion Public ABSTRATC

		#region Constructors
		/// <summary>
		/// Construtor base
		/// </summary>
		public PrintDoc(long tpdoc, long nrdoc)
		{
			m_tpDoc = tpdoc;
			m_nrDoc = nrdoc;
		}
		/// <summary>
		/// Chains to this(0, 0), so a document selected by m_aiDoc has m_tpDoc and m_nrDoc set to
		/// zero.
		/// </summary>
		public PrintDoc(long aidoc) : this(0, 0) {m_aiDoc = aidoc;}
		#endregion Constructors

		#region Propriedades
		public PrintDocHeaderRecord HdrRecord { get; protected set; }
		public PrintDocLanRecord LanRecord { get; protected set; }
		public PrintDocLanAgrRecord LanAgrRecord { get; protected set; }
		public PrintTercRecord Terceiro { get; protected set; }
		#endregion Propriedades
	}

	#endregion Pint_Doc




	#region PrintListagem_Docs
	/// <summary>
	/// Base for a document listing over a date range; a subclass supplies the column totals and
	/// fills HdrRecord and Terceiro for each listed document.
	/// </summary>
	public abstract class PrintListagemDocs : PrintBase
	{
		/// <summary>
		/// Descreve se ha alguma opcao de impressão
		/// </summary>
		public enum TpListDoc
		{
			Todos = 0,
			NaoAnulados,	// documentos que não estejam marcados como anulados
			Anulados,	// documentos marcados como anulados
			Faturas,
			Guias,
			TODOS = Todos,
			NAOANULADOS = NaoAnulados,
			ANULADOS = Anulados
		}

		protected long m_dateBeg;
		protected long m_dateEnd;
		protected TpListDoc m_TipoListagem;

		#region Public ABSTRACT
		public abstract void SetTpListagem(TpListDoc tpListDoc);
        public abstract bool IsCliente();

		public abstract string ListDocsE { get; protected set; }
		
        public abstract decimal TotalDesconto();
        public abstract decimal TotalIVAIncidente();
        public abstract decimal TotalIVAValor();
        public abstract decimal TotalTotalBruto();
        public abstract decimal TotalTotalDoc();
        public abstract decimal TotalTotalLiquido();
		public abstract bool IsEndSerie();
		#endregion Public ABSTRACT

		#region Constructors
		/// <summary>
		/// Stores the range and the filter; SetTpListagem lets a subclass change the filter after
		/// construction.
		/// </summary>
		public PrintListagemDocs(long datebeg, long dateend, TpListDoc tpList)
		{
			m_dateBeg = datebeg;
			m_dateEnd = dateend;
			m_TipoListagem = tpList;
		}
		#endregion Constructors

		#region Propriedades
		public PrintDocHeaderRecord HdrRecord { get; protected set; }
		public PrintTercRecord Terceiro { get; protected set; }
		#endregion Propriedades
	}
	#endregion

}
