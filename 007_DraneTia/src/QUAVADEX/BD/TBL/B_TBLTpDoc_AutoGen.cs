using System;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
	/// <summary>
	/// Holds one TBL_TpDoc table. A type code is category index * OFFSET_DOCUMENTOS + series
	/// number, so the series keeps only 10 bits. Bit 15 (values above 32767) marks a duplicate and
	/// is shown as a lowercase letter.
	/// </summary>
	public class DocTpDoc : DocBase
	{

 /// <summary>
 /// Width of one category block. The category index is tpDoc / 1024 and the series number is tpDoc
 /// % 1024.
 /// </summary>
 public const int OFFSET_DOCUMENTOS		= 1024; // Offset de uma categoria de documentos => 2ª parte do tpDoc, nr série
 public const int OFFSET_DOC_ENTR		=    0;	// Documentos de Entrada
 public const int OFFSET_DOC_SAIDA		= 2048;	// Documentos de Saída
 public const int OFFSET_DOC_VENDA		= 4096;	// Documentos de Venda
 public const int OFFSET_DOC_RESUMO		= 6144;	// Documentos de Resumo
 public const int OFFSET_ENC_FORN		= 8192;	// Documentos de Encomendas a Fornecedores
 public const int OFFSET_ENC_CLI			= 10240;	// Documentos de Encomendas de Clientes
 public const int OFFSET_FIM_DOCS		= 12288;	// Documentos de Encomendas de Clientes

 /// <summary>
 /// These are the letters that ExistSerie accepts. Their block indexes are E=0, S=2, V=4, R=6, F=8
 /// and C=10, matching the lookup tables in Code and Decode.
 /// </summary>
 public const string SERIE				= "ESVRFC"; // Não vai ser usado o "W"
public const char SERIE_E				= 'E';
public const char SERIE_F				= 'F';
public const char SERIE_C				= 'C';
public const char SERIE_R				= 'R';
public const char SERIE_V				= 'V';
public const char SERIE_S				= 'S';

		TBLTpDoc.Record m_NewRecord;
		TBLTpDoc.Record m_Record;

public DocTpDoc ( BD_Base db ) : base ( db, "TBL_TpDoc" ) {}

		/// <summary>
		/// Each Load rebinds the typed records to the base records it just filled. Create, Get and
		/// the navigation methods return those typed records, so they need a Load first.
		/// </summary>
		public void Load ( DocBase.TIndex idx, object[] start, object[] end )
		{
			Load_Ex ( idx, start, end ); 
			m_NewRecord = new TBLTpDoc.Record ( m_NewBaseRecord );
			m_Record    = new TBLTpDoc.Record ( m_UpdBaseRecord );
		}
		public void Load ( DocBase.TIndex idx ) { Load ( idx, null, null ); }
		public override void Load ( string qry, bool updattable )
		{
			base.Load ( qry, updattable );
			m_NewRecord = new TBLTpDoc.Record ( m_NewBaseRecord );
			m_Record    = new TBLTpDoc.Record ( m_UpdBaseRecord );
		}
		public override void Load ( string qry )
		{
			base.Load ( qry );
			m_NewRecord = new TBLTpDoc.Record ( m_NewBaseRecord );
			m_Record    = new TBLTpDoc.Record ( m_UpdBaseRecord );
		}
		// Novo registo
		public TBLTpDoc.Record Create ( )
		{
			Create_Ex ( ); 
			return m_NewRecord;
		}
		// Retorna o record no indice guardado
		public TBLTpDoc.Record Get ( params object[] value )
		{
			// The same m_Record instance is returned on every hit. Callers that keep it will see
			// it change on the next navigation.
			if ( Get_Ex ( value ) != null )  return m_Record;
			else return null; 
		}

		public string Exist ( DocBase.TIndex idx, params object [] value )
		{
			return Exist < string > ( idx, value );
		}

		// Retorna o current record
		public TBLTpDoc.Record Get()
		{
			if (Get_Ex() != null) return m_Record;
			else return null;
		}
		// Retorna  current record
		public TBLTpDoc.Record Next() 
		{
			if (Next_Ex() != null) return m_Record;
			else return null;
		}
		public TBLTpDoc.Record First()
		{
			if (First_Ex() != null) return m_Record;
			else return null;
		}
		public TBLTpDoc.Record Prev()
		{
			if (Prev_Ex() != null) return m_Record;
			else return null;

		}
		public TBLTpDoc.Record Last()
		{
			if (Last_Ex() != null) return m_Record;
			else return null;
		}

		// Insere registo
		public TBLTpDoc.Record Insert()
		{
			// Order types (supplier or customer orders) are forced not to move stock before they
			// are written, whatever flag the caller set.
			if (Docum.IsDocEnc((uint)m_NewRecord.TpDoc))
				m_NewRecord.SetNaoMovStock(true);

			if (Insert_Ex() != null) return m_Record;
			else return null;
		}
		// Update no registo
		public TBLTpDoc.Record Update()
		{
			// The same rule as Insert, applied to the current record before it is saved.
			if (Docum.IsDocEnc((uint)m_Record.TpDoc))
				m_Record.SetNaoMovStock(true);

			if (Update_Ex() != null) return m_Record;
			else return null;
		}

		// Tipo de documento afecta conta corrente
		public bool HasCCorrente()
		{
			// A non-zero TpDocPoc links this type to a current-account movement code.
			return m_Record.TpDocPoc != 0;
		}

		/// <summary>
		/// Verificar se o tipo de documento envia documentos certificados AGT
		/// </summary>
		/// <returns></returns>
		public bool IsDocCertificado()
		{
			return m_Record.IsDocCertificado();
		}

		/// <summary>
		/// TRUE se o tipo de documento suporta assinaturas digitais
		/// </summary>
		/// <returns></returns>
		public bool HasHandWriteSignature()
		{
			return m_Record.SuportHandDigitalSign();
		}

		/// <summary>
		/// TRUE se o tipo de documento necessita que lhe seja associado um pagamento
		/// </summary>
		/// <returns></returns>
		public bool IsPaymentRequired()
		{
			return m_Record.PaymentRequired();
		}

		/// <summary>
		/// Verificar se o tipo documento deve pedir a última assiantura para continuar a emitir documentos certificados AGT
		/// </summary>
		/// <returns></returns>
		public bool HasLastSignature()
		{
			return m_Record.HasLasSignature();
		}

		/// <summary>
		/// Verificar se o tipo de documento deixa fazer associações.
		/// </summary>
		/// <returns></returns>
		public bool HasAssociatedDocuments()
		{
            // Looks for any TBL_DocFch row of this type that is not flagged Deleted = 1.
            var qry = Qry_HasAssociatedDocuments(m_Record.TpDoc);
            return m_db.ExecuteScalar<long>(qry) > 0;
		}

        private static string Qry_HasAssociatedDocuments(long tpdoc)
        {
            string qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}<>{5};", "TBL_DocFch", "AI_Doc", "TpDoc", tpdoc, "Deleted", (short)1);
            return qry;
        }

        public static bool HasAssociatedDocuments(BD_Base db, long tpdoc)
        {
            var qry = Qry_HasAssociatedDocuments(tpdoc);
            return db.ExecuteScalar<long>(qry) != 0;
        }

        /// <summary>
        /// Returns the TpDoc of the first type whose TpDocPoc equals the given movement code.
        /// </summary>
        public static long IsAssociatedToAnotherDoc(BD_Base db, long codmovimento)
        {
            string qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_TpDoc", "TpDoc", "TpDocPoc", codmovimento);
            return db.ExecuteScalar<long>(qry);
        }

		/// <summary>
		/// TRUE se a serie do documento permite assinatura digital, FALSE de outro modo
		/// </summary>
		/// <param name="serie">Serie do documento como char: 'E', 'F', 'C', 'R', 'V', 'S' e 'P'</param>
		/// <returns>True ou False</returns>
        public static bool PermiteAssDigital(char serie)
        {
            // Series R (summary) does not permit a digital signature and returns false.
            switch (serie)
            {
                case SERIE_C:
                case SERIE_F:
                case SERIE_R:
                    return false;
                case SERIE_E:
                case SERIE_S:
                case SERIE_V:
                    return true;
                default:
                    System.Diagnostics.Trace.Assert(false, "[DocHdr.PermiteAssDigital] Tipo de documento indefinido.");
                    return false;
            }
        }

		/// <summary>
		/// TRUE se a serie do documento permite assinatura digital, FALSE de outro modo
		/// </summary>
		/// <param name="tpdoc">Serie do documento como um long (inteiro de 64 bits)</param>
		/// <returns>True ou False</returns>
        public static bool PermiteAssDigital(long tpdoc)
        {
            // Only the category letter matters. For example, 4097 gives 'V', so this returns true.
            return PermiteAssDigital(GetCategoria((uint)tpdoc));
        }

		/// <summary>
		/// TRUE se a serie do documento permite assinatura digital, FALSE de outro modo
		/// </summary>
		/// <param name="tpdoc">Serie do documento como uma string (ex.: "FT", "V", etc...)</param>
		/// <returns>True ou False</returns>
		public static bool PermiteAssDigital(string tpdoc)
		{
			// Decode throws on strings shorter than 4 characters or on a non-numeric series part.
			// It returns 0 for an unknown letter, and GetCategoria then asserts on that 0.
			return PermiteAssDigital(GetCategoria((uint)Decode(tpdoc)));
		}

		public static bool ExistSerie(char serie)
		{
			return SERIE.Contains(serie);
		}

		public static uint GetCategDoc(uint tp)
		{
			// Integer division drops the series number. For example, 4097 / 1024 = 4.
			return tp / OFFSET_DOCUMENTOS;
		}
		// OFFSET - "OFFSET_DOCUMENTOS"
		public static uint MakeTipoDoc(uint serie, uint serieN)
		{
			// serieN % 1024 keeps the series inside its block, so 1025 wraps to 1. For example,
			// MakeTipoDoc(4, 1) = 4097.
			return (serie * OFFSET_DOCUMENTOS + serieN % OFFSET_DOCUMENTOS);
		}
		public static char GetCategoria(uint tpdoc)
		{
			// Code returns an empty string for 0, so the [0] index that follows throws when tpdoc
			// is 0.
			System.Diagnostics.Trace.Assert(tpdoc!=0, "Tipo de documento deve ser superior a zero");
			return Code((int)tpdoc)[0];
		}

		public static string Code(int tpDoc, int nrDoc)
		{
			// Block index to letter. Odd and unused slots hold '?'.
			char[] cd = new char[] {'E', '?', 'S', '?', 'V', '?', 'R', '?', 'F', '?', 'C', '?', '?', '?', '?', '?'};
			// The low 10 bits are the series number within the category.
			uint  col = (uint)(tpDoc & 1023);
			System.Text.StringBuilder ss  = new System.Text.StringBuilder();

			if (tpDoc != 0)
			{
				// Bit 15 is masked off before the lookup so that duplicates map to the same
				// letter. For example, 4097 gives "V001" and 4097 | 32768 gives "v001".
				char idx = cd[GetCategDoc((uint)(tpDoc & 32767))];

				if (tpDoc > 32767)
					idx = char.ToLower(idx);

				ss.AppendFormat("{0}{1:000}", idx, col);

				if (nrDoc != 0)
					ss.AppendFormat("/{0}", nrDoc);
			}
			return ss.ToString();
		}

		public static string Code(int tpDoc)
		{
			return Code(tpDoc, 0);
		}////////////////////////////////////////////////////////////////////////////////////////
		// Retorna o tipo de documento e o nr de documento, devolve o tipo de documento
		// "Nota de encomenda"  - 1001
		// "Fatura"				- 1001/65
		public static int Decode(string tpdocstr, ref int nrDoc)
		{
			// An empty string yields type 0 and nrDoc 0.
			int tpdoc = 0; // Caso Csamino retorna 0
			nrDoc = 0;
			if (tpdocstr.Length != 0)
			{
				char[] cd = new char[] 
				{ 
					'E', '?', 'S', '?', 
					'V', '?', 'R', '?', 
					'F', '?', 'C', '?', 
					'?', '?', '?', '?'
				};
				char idx = '\0';
				// The letter is upper-cased, so duplicate (lowercase) codes decode to the plain
				// type without bit 15.
				char chr = char.ToUpper(tpdocstr[0]);
		
				// Encontra indice para o tipo de documento
				for (idx='\0'; (idx < cd.Length) && (cd[idx] != chr); idx++);

				if (idx < cd.Length)
				{
					// The series is always read from characters 1 to 3. For example, "V001" gives
					// 4*1024+1 = 4097. The short cast holds for every code below 32768.
					tpdoc = (short)MakeTipoDoc(idx, (uint)Convert.ToInt32(tpdocstr.Substring(1, 3))) ; // Segundo carácter de documento valido/numerico até /
			
					// The document number is read from index 5 onward, which assumes the '/' sits
					// at index 4. For example, "V001/65" gives nrDoc 65.
					if (tpdocstr.Contains("/"))
						nrDoc = Convert.ToInt32(tpdocstr.Substring(5));
				 }
			}
			return tpdoc;
		}

		public static int Decode(string s)
		{
			int nr = 0;
			return Decode(s,  ref  nr);
		}
		
public enum EMode
{
	Entrada = 0,
	Saida = 1,
	E = 2,
	C = 3,
	F = 4,
	V = 5,
	S = 6,
	R = 7
}; 

	}
}
