/*
 * Maps current-account document type numbers to their text form and back, and wraps TBL_TpDocPoc
 * for reading, navigating and deleting those types. The category letter comes from the number
 * divided by 1024 and the series from its low ten bits. DocTpDocPoc's static helpers reuse
 * DocumPoc with the names swapped, so its Code returns text and its Decode a number. Row access
 * goes through two typed wrappers that each Load rebuilds, and DeleteCascade removes the type's
 * TBL_CtaLan rows before the type itself.
 */
using System;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Tipos de documento de conta corrente (TpDocPoc): categoria * 1024 + série.
    /// A (1025-2047) débito de cliente, B (2049-3071) crédito a cliente,
    /// C (3073-4095) débito de fornecedor, D (4097-5119) crédito a fornecedor.
    /// </summary>
    public static class DocumPoc
    {
        public const int OFFSET_DOCUMENTOS = 1024;
        public const string SERIE = "ABCD";

        /// <summary>
        /// Builds a new 16-entry table on every call, indexed by the type number divided by 1024;
        /// indexes 0 and 5 to 15 give '?'.
        /// </summary>
        public static char[] CategDoc()
        {
            return new char[] { '?', 'A', 'B', 'C', 'D', '?', '?', '?', '?', '?', '?', '?', '?', '?', '?', '?' };
        }
        public static char GetCategoria(uint tp)
        {
            // Bit 15 is masked out first, and the quotient is kept within 0..15 so the index stays
            // inside the table. For example, 2049 gives 2049/1024 = 2, which is 'B'; 33793 (32768
            // + 1025) gives 1025/1024 = 1, which is 'A'; any value under 1024 gives '?'.
            return CategDoc()[((tp & 0x7FFF) / OFFSET_DOCUMENTOS) & 0x0F];
        }
        public static bool IsDebitoCli(uint tp) { return GetCategoria(tp) == 'A'; }
        public static bool IsCreditoCli(uint tp) { return GetCategoria(tp) == 'B'; }
        public static bool IsDebitoFor(uint tp) { return GetCategoria(tp) == 'C'; }
        public static bool IsCreditoFor(uint tp) { return GetCategoria(tp) == 'D'; }
        public static bool IsCli(uint tp) { return IsDebitoCli(tp) || IsCreditoCli(tp); }
        public static bool IsFor(uint tp) { return IsDebitoFor(tp) || IsCreditoFor(tp); }

        /// <summary> "A001" ou, com número, "A001/5" </summary>
        public static string Decode(uint tpDoc, ulong nrDoc)
        {
            System.Text.StringBuilder ss = new System.Text.StringBuilder();
            if (tpDoc != 0)
            {
                char idx = GetCategoria(tpDoc);
                // Types with bit 15 set are shown with a lowercase letter, so 33793 gives "a001".
                if (tpDoc > 32767)
                    idx = char.ToLower(idx);
                // The series is the low ten bits printed with three digits, so 1025 & 1023 = 1
                // gives "A001"; a tpDoc of 0 skips this block and yields an empty string.
                ss.AppendFormat("{0}{1:000}", idx, tpDoc & 1023);
                if (nrDoc != 0)
                    ss.AppendFormat("/{0}", nrDoc);
            }
            return ss.ToString();
        }
        public static string Decode(uint tpDoc)
        {
            return Decode(tpDoc, 0);
        }

        /// <summary> "A001/5" dá 1025 e nrDoc 5; uma letra desconhecida dá 0 </summary>
        public static uint Code(string tpdoc, ref ulong nrDoc)
        {
            uint code = 0;
            nrDoc = 0;
            if (!string.IsNullOrEmpty(tpdoc))
            {
                // The letter is upper-cased, so "a001" gives the same code as "A001". '?' matches
                // index 0 and, like any letter not in the table, fails the test below and leaves
                // code 0.
                int idx = Array.IndexOf(CategDoc(), char.ToUpper(tpdoc[0]));
                if (idx > 0)
                {
                    // Reads the three characters after the letter as the series and keeps it under
                    // 1024, so "B002" gives 2*1024 + 2 = 2050; everything after the first '/' is
                    // read as the document number.
                    code = (uint)(idx * OFFSET_DOCUMENTOS) + Convert.ToUInt32(tpdoc.Substring(1, 3)) % OFFSET_DOCUMENTOS;
                    if (tpdoc.Contains("/"))
                        nrDoc = Convert.ToUInt64(tpdoc.Substring(tpdoc.IndexOf('/') + 1));
                }
            }
            return code;
        }
        public static uint Code(string s)
        {
            ulong nr = 0;
            return Code(s, ref nr);
        }
    }

    /// <summary>
    /// Tabela dos tipos de documento de conta corrente (TBL_TpDocPoc). Aqui Code dá o texto e Decode o número, como em DocTpDoc.
    /// </summary>
    public class DocTpDocPoc : DocBase
    {
        public const string SERIE = DocumPoc.SERIE;

        /// <summary>
        /// Both wrappers are rebuilt after every Load overload, over the m_NewBaseRecord and
        /// m_UpdBaseRecord that the load sets; m_NewRecord is what Create returns.
        /// </summary>
        TBLTpDocPoc.Record m_NewRecord;
        TBLTpDocPoc.Record m_Record;

        public DocTpDocPoc(BD_Base db) : base(db, TBLTpDocPoc.NAME) { }

        public void Load(DocBase.TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLTpDocPoc.Record(m_NewBaseRecord);
            m_Record = new TBLTpDocPoc.Record(m_UpdBaseRecord);
        }
        public void Load(DocBase.TIndex idx) { Load(idx, null, null); }
        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLTpDocPoc.Record(m_NewBaseRecord);
            m_Record = new TBLTpDocPoc.Record(m_UpdBaseRecord);
        }
        public override void Load(string qry)
        {
            base.Load(qry);
            m_NewRecord = new TBLTpDocPoc.Record(m_NewBaseRecord);
            m_Record = new TBLTpDocPoc.Record(m_UpdBaseRecord);
        }
        public TBLTpDocPoc.Record Create() { Create_Ex(); return m_NewRecord; }
        /// <summary>
        /// Each navigation method returns the same m_Record instance, or null when the base finds
        /// no row, so a kept result is a reference to that shared wrapper and not a copy.
        /// </summary>
        public TBLTpDocPoc.Record Get(params object[] value) { return Get_Ex(value) != null ? m_Record : null; }
        public TBLTpDocPoc.Record Get() { return Get_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record Next() { return Next_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record First() { return First_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record Prev() { return Prev_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record Last() { return Last_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record Insert() { return Insert_Ex() != null ? m_Record : null; }
        public TBLTpDocPoc.Record Update() { return Update_Ex() != null ? m_Record : null; }

        /// <summary>
        /// Reads through m_Record, so a Load and a move to a row must come first.
        /// </summary>
        public bool IsMovAutomatica() { return m_Record.MovAutomatica(); }

        /// <summary> Há lançamentos de conta corrente com o tipo atual </summary>
        public bool TemLancamentosAssociados()
        {
            return CountLancamentos() > 0;
        }

        /// <summary> Apaga o tipo atual e os seus lançamentos de conta corrente </summary>
        public bool DeleteCascade()
        {
            const string PAR = "@TpDocPoc";
            // The parameter is added to the connection's list and removed right after the
            // statement, before the result is checked, so a failed delete leaves no parameter
            // behind for the next query.
            m_db.AddSqlParameters(PAR, System.Data.SqlDbType.BigInt);
            m_db.AddSqlParametersValue(PAR, m_Record.TpDocPoc);
            int r = m_db.ExecNonQuery("DELETE FROM TBL_CtaLan WHERE TpDocPoc=" + PAR + ";");
            m_db.RemoveParameter(PAR);
            // A negative count means the statement failed; the type is then kept and the
            // connection's message is copied to ErrMsg.
            if (r < 0)
            {
                ErrMsg = m_db.ErrMsg;
                return false;
            }
            // The type itself is deleted only after its entries are gone.
            return Delete(DeleteMode.None);
        }

        private int CountLancamentos()
        {
            const string PAR = "@TpDocPoc";
            m_db.AddSqlParameters(PAR, System.Data.SqlDbType.BigInt);
            m_db.AddSqlParametersValue(PAR, m_Record.TpDocPoc);
            // Uses the same parameter pattern as DeleteCascade, counting all TBL_CtaLan rows with
            // the current type.
            int n = m_db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_CtaLan WHERE TpDocPoc=" + PAR + ";");
            m_db.RemoveParameter(PAR);
            return n;
        }

        public static char GetCategoria(uint tpdoc) { return DocumPoc.GetCategoria(tpdoc); }
        /// <summary>
        /// The long is cast to uint before the category test, so only its low 32 bits count.
        /// </summary>
        public static bool IsDebito(long tpdoc) { return DocumPoc.IsDebitoCli((uint)tpdoc) || DocumPoc.IsDebitoFor((uint)tpdoc); }
        public static bool IsCredito(long tpdoc) { return DocumPoc.IsCreditoCli((uint)tpdoc) || DocumPoc.IsCreditoFor((uint)tpdoc); }
        public static bool IsCli(long tpdoc) { return DocumPoc.IsCli((uint)tpdoc); }
        public static bool ExistSerie(char serie) { return SERIE.IndexOf(char.ToUpper(serie)) >= 0; }
        public static string Code(uint tpDoc, int nrDoc) { return DocumPoc.Decode(tpDoc, (ulong)nrDoc); }
        public static string Code(uint tpDoc) { return DocumPoc.Decode(tpDoc); }
        public static long Decode(string tpdoc) { return DocumPoc.Code(tpdoc); }
    }
}
