/*
 * Maps a document-header table with 35 columns (dates, document type and number, VAT rate, base
 * and amount slots, totals, signature data and a soft-delete flag) onto the SQLiteTableBase
 * machinery. The nested Columns class builds the schema array that the base class and DocFchRec
 * index by the Number enum. Lookups either bind values into parameterized commands that are cached
 * per table instance, or set a begin/end key through the SetKey* methods, which BuildRecordSetQry
 * then turns into a range query. Helper queries find the first, last and next document number per
 * document type. Insert reloads the newest row so the in-memory record carries its
 * database-assigned id.
 */
using System;
using System.Data.Common;
using System.Text;
using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Docum;
using RALTAREL.Common;

namespace RALTAREL.Table
{
    /// <summary>
    /// Table wrapper whose current row lives in the inherited m_record, exposed typed as
    /// RecordLocal; the IsFirstDoc and IsLastDoc checks read that row.
    /// </summary>
    public class DocFch : SQLiteTableBase
    {
        #region COLUMN ENUM
        /// <summary>
        /// Schema for the table: every slot of m_columns is filled here, and the slot index of each
        /// column must equal its Number value, because records and parameters are addressed by that
        /// index.
        /// </summary>
        public class Columns : ColumColletion
        {
            /// <summary>
            /// Physical column names used when building SQL text; DocTipo maps to the column
            /// "TpDoc", so queries must use these constants rather than the member names.
            /// </summary>
            public struct Name
            {
                public const string AI_Doc = "AI_Doc";
                public const string AI_Terc = "AI_Terc";
                public const string DtDocum = "DtDocum";
                public const string DtLimite = "DtLimite";
                public const string NrArm = "NrArm";
                public const string DocTipo = "TpDoc";
                public const string NrDoc = "NrDoc";
                public const string CPag = "CPag";
                public const string MExp = "MExp";
                public const string MPag = "MPag";
                public const string TxIva0 = "TxIva0";
                public const string TxIva1 = "TxIva1";
                public const string TxIva2 = "TxIva2";
                public const string TxIva3 = "TxIva3";
                public const string TxIva4 = "TxIva4";
                public const string IvaIncid0 = "IvaIncid0";
                public const string IvaIncid1 = "IvaIncid1";
                public const string IvaIncid2 = "IvaIncid2";
                public const string IvaIncid3 = "IvaIncid3";
                public const string IvaIncid4 = "IvaIncid4";
                public const string IvaValor0 = "IvaValor0";
                public const string IvaValor1 = "IvaValor1";
                public const string IvaValor2 = "IvaValor2";
                public const string IvaValor3 = "IvaValor3";
                public const string IvaValor4 = "IvaValor4";
                public const string Descnt = "Desconto";
                public const string TotBruto = "TotBruto";
                public const string TotDoc = "TotDoc";
                public const string Obs = "Obs";
                public const string DigSign = "Signature";
                public const string SystemEntryDate = "SystemEntryDate";
                public const string SystemEntryTime = "SystemEntryTime";
                public const string DigSignVersion = "SignatureVersion";
                public const string HandSignImage = "SignatureImage";
                public const string Deleted = "Deleted";
                public const string MotivoReg = "MotivoReg";
            }

            /// <summary>
            /// Parameter-name constants paired with the columns; the queries in this class get
            /// their parameters from GetDbParameter by column index instead.
            /// </summary>
            public struct Param
            {
                public const string AI_Doc = "@AI_Doc";
                public const string AI_Terc = "@AI_Terc";
                public const string DtDocum = "@DtDocum";
                public const string DtLimite = "@DtLimite";
                public const string NrArm = "@NrArm";
                public const string DocTipo = "@DocTipo";
                public const string NrDoc = "@NrDoc";
                public const string CPag = "@CPag";
                public const string MExp = "@MExp";
                public const string MPag = "@MPag";
                public const string TxIva0 = "@TxIva0";
                public const string TxIva1 = "@TxIva1";
                public const string TxIva2 = "@TxIva2";
                public const string TxIva3 = "@TxIva3";
                public const string TxIva4 = "@TxIva4";
                public const string IvaIncid0 = "@IvaIncid0";
                public const string IvaIncid1 = "@IvaIncid1";
                public const string IvaIncid2 = "@IvaIncid2";
                public const string IvaIncid3 = "@IvaIncid3";
                public const string IvaIncid4 = "@IvaIncid4";
                public const string IvaValor0 = "@IvaValor0";
                public const string IvaValor1 = "@IvaValor1";
                public const string IvaValor2 = "@IvaValor2";
                public const string IvaValor3 = "@IvaValor3";
                public const string IvaValor4 = "@IvaValor4";
                public const string Descnt = "@Desconto";
                public const string TotBruto = "@TotBruto";
                public const string TotDoc = "@TotDoc";
                public const string Obs = "@Obs";
                public const string DigSign = "@Signature";
                public const string SystemEntryDate = "@SystemEntryDate";
                public const string SystemEntryTime = "@SystemEntryTime";
                public const string DigSignVersion = "@SignatureVersion";
                public const string HandSignImage = "@SignatureImage";
                public const string Deleted = "@Deleted";
            }

            /// <summary>
            /// Column ordinals from 0 (AI_Doc) to 34 (Deleted); the constructor sizes the array as
            /// Deleted + 1 = 35, so a new column has to go before Deleted or the size expression
            /// has to change.
            /// </summary>
            public enum Number
            {
                AI_Doc, AI_Terc,
                DtDocum, DtLimite, NrArm, DocTipo, NrDoc,
                CPag, MExp, MPag, TxIva0, TxIva1, TxIva2, TxIva3, TxIva4,
                IvaIncid0, IvaIncid1, IvaIncid2, IvaIncid3, IvaIncid4,
                IvaValor0, IvaValor1, IvaValor2, IvaValor3, IvaValor4,
                Descnt, TotBruto, TotDoc, Obs, DigSign,
                SystemEntryDate, SystemEntryTime, DigSignVersion, HandSignImage,
                Deleted
            }

            /// <summary>
            /// Key selectors handed to SetKey and read back as m_keyEnum in BuildRecordSetQry; each
            /// one has its own WHERE shape there.
            /// </summary>
            public enum KeyEnum
            {
                PK_AIDoc, IX_AI_Doc_Deleted, IX_DocTipoNrDocDeleted,
                IX_Deleted, IX_DtDoc_Deleted, IX_AI_Terc_Deleted
            }

            /// <summary>
            /// Passes the table name and the column count of 35 to the base class, then fills each
            /// slot and declares the primary key.
            /// </summary>
            public Columns()
                : base(DocFch.NAME, (byte)Number.Deleted + 1)
            {
                // Marks AI_Doc as the auto-increment column so the base insert logic can treat its
                // value as database-assigned.
                m_autoIncIndex = (int)Number.AI_Doc;

                // AI_Doc is the only column built with the extra boolean argument, and it carries
                // the IDENTITY primary-key definition.
                m_columns[(int)Number.AI_Doc] = new Column("AI_Doc", (int)Number.AI_Doc,
                    true, "[" + Name.AI_Doc + "] BIGINT PRIMARY KEY IDENTITY NOT NULL");
                m_columns[(int)Number.AI_Terc] = new Column("AI_Terc", (int)Number.AI_Terc,
                    "[" + Name.AI_Terc + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.DtDocum] = new Column("DtDocum", (int)Number.DtDocum,
                    "[" + Name.DtDocum + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.DtLimite] = new Column("DtLimite", (int)Number.DtLimite,
                    "[" + Name.DtLimite + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.NrArm] = new Column("NrArm", (int)Number.NrArm,
                    "[" + Name.NrArm + "] INT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.DocTipo] = new Column("TpDoc", (int)Number.DocTipo,
                    "[" + Name.DocTipo + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.NrDoc] = new Column("NrDoc", (int)Number.NrDoc,
                    "[" + Name.NrDoc + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.CPag] = new Column("CPag", (int)Number.CPag,
                    "[" + Name.CPag + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.MExp] = new Column("MExp", (int)Number.MExp,
                    "[" + Name.MExp + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.MPag] = new Column("MPag", (int)Number.MPag,
                    "[" + Name.MPag + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TxIva0] = new Column("TxIva0", (int)Number.TxIva0,
                    "[" + Name.TxIva0 + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TxIva1] = new Column("TxIva1", (int)Number.TxIva1,
                    "[" + Name.TxIva1 + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TxIva2] = new Column("TxIva2", (int)Number.TxIva2,
                    "[" + Name.TxIva2 + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TxIva3] = new Column("TxIva3", (int)Number.TxIva3,
                    "[" + Name.TxIva3 + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TxIva4] = new Column("TxIva4", (int)Number.TxIva4,
                    "[" + Name.TxIva4 + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaIncid0] = new Column("IvaIncid0", (int)Number.IvaIncid0,
                    "[" + Name.IvaIncid0 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaIncid1] = new Column("IvaIncid1", (int)Number.IvaIncid1,
                    "[" + Name.IvaIncid1 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaIncid2] = new Column("IvaIncid2", (int)Number.IvaIncid2,
                    "[" + Name.IvaIncid2 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaIncid3] = new Column("IvaIncid3", (int)Number.IvaIncid3,
                    "[" + Name.IvaIncid3 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaIncid4] = new Column("IvaIncid4", (int)Number.IvaIncid4,
                    "[" + Name.IvaIncid4 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaValor0] = new Column("IvaValor0", (int)Number.IvaValor0,
                    "[" + Name.IvaValor0 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaValor1] = new Column("IvaValor1", (int)Number.IvaValor1,
                    "[" + Name.IvaValor1 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaValor2] = new Column("IvaValor2", (int)Number.IvaValor2,
                    "[" + Name.IvaValor2 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaValor3] = new Column("IvaValor3", (int)Number.IvaValor3,
                    "[" + Name.IvaValor3 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.IvaValor4] = new Column("IvaValor4", (int)Number.IvaValor4,
                    "[" + Name.IvaValor4 + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.Descnt] = new Column("Desconto", (int)Number.Descnt,
                    "[" + Name.Descnt + "] SMALLINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TotBruto] = new Column("TotBruto", (int)Number.TotBruto,
                    "[" + Name.TotBruto + "] REAL NOT NULL DEFAULT (0)");
                m_columns[(int)Number.TotDoc] = new Column("TotDoc", (int)Number.TotDoc,
                    "[" + Name.TotDoc + "] REAL NOT NULL DEFAULT (0)");
                // Obs is capped at MAXLEN_OBS (20) characters and, unlike the numeric columns, has
                // no NOT NULL default.
                m_columns[(int)Number.Obs] = new Column("Obs", (int)Number.Obs,
                    "[" + Name.Obs + "] NVARCHAR(" + MAXLEN_OBS.ToString() + ")");
                // Signature text is capped at MAXLEN_SIGN (200) characters and may be null;
                // HasDigitalSignature on the record decides what counts as signed.
                m_columns[(int)Number.DigSign] = new Column("Signature", (int)Number.DigSign,
                    "[" + Name.DigSign + "] NVARCHAR(" + MAXLEN_SIGN.ToString() + ")");
                m_columns[(int)Number.SystemEntryDate] = new Column("SystemEntryDate", (int)Number.SystemEntryDate,
                    "[" + Name.SystemEntryDate + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.SystemEntryTime] = new Column("SystemEntryTime", (int)Number.SystemEntryTime,
                    "[" + Name.SystemEntryTime + "] BIGINT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.DigSignVersion] = new Column("SignatureVersion", (int)Number.DigSignVersion,
                    "[" + Name.DigSignVersion + "] INT NOT NULL DEFAULT (0)");
                m_columns[(int)Number.HandSignImage] = new Column("SignatureImage", (int)Number.HandSignImage,
                    "[" + Name.HandSignImage + "] IMAGE");
                // Soft-delete flag: queries in this class filter on it by equality (0 for live
                // rows, 1 for deleted) instead of removing rows.
                m_columns[(int)Number.Deleted] = new Column("Deleted", (int)Number.Deleted,
                    "[" + Name.Deleted + "] TINYINT NOT NULL DEFAULT (0)");

                // The primary key gets the name "PK_" plus the table name, giving "PK_TBL_DocFch",
                // over AI_Doc alone.
                m_pKey = new PrimaryKey("PK_" + NAME,
                    m_columns[(int)Number.AI_Doc]);
            }
        }
        #endregion

        #region FIELDS
        /// <summary>
        /// Equals the column count used by Columns (Number.Deleted + 1).
        /// </summary>
        public const int MAX_COLUMNS = 35;
        public const short MAXLEN_OBS = 20;
        public const short MAXLEN_SIGN = 200;

        public event ShowInfo HndShowMsg;
        public event YesAnswer HndYesAnswer;

        public const string NAME = "TBL_DocFch";

        /// <summary>
        /// Values are cast to short and stored as the last element of each index key; the
        /// bool-based queries map true to 1 and false to 0.
        /// </summary>
        public enum DeleteKey : short { False, True, All }
        public enum Version : short { Last }

        /// <summary>
        /// Status codes are negative and OK is 0, so a caller can tell a failure by a code below
        /// zero; GetStatusMessage turns a code into text.
        /// </summary>
        public enum DocStatus
        {
            [EnumDescription("Erro desconhecido.", LCID = 2070)]
            EXCEPTION = -10000,
            [EnumDescription("O documento não tem lançamentos.")]
            NO_LANCAMENTO = -9999,
            [EnumDescription("O documento já tem lançamentos.")]
            JA_TEM_LANCAMENTO = -9998,
            [EnumDescription("A série do documento não permite certificação.")]
            NAO_PERMITE_CERTIFICACAO = -9997,
            [EnumDescription("O documento não está marcado como \"documento certificado\".")]
            FLAG_CERTIFICADO_OFF = -9996,
            [EnumDescription("O documento está assinado.")]
            ESTA_ASSINADO = -9995,
            [EnumDescription("O documento não está pago.")]
            NAO_ESTA_PAGO = -9994,
            [EnumDescription("O total de documento é zero.")]
            TOTAL_ZERO = -9993,
            [EnumDescription("OK")]
            OK = 0
        }
        #endregion

        #region CONSTRUCTOR
        public DocFch(IDatabase db)
            : base(NAME, db, new DocFch.Columns())
        {
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Typed view of the current row; the getter yields null when m_record is empty or holds
        /// another record type.
        /// </summary>
        public DocFchRec RecordLocal
        {
            get { return m_record as DocFchRec; }
            set { m_record = value; }
        }
        #endregion

        #region METHODS

        #region EVENTS
        /// <summary>
        /// Raises HndShowMsg only when something is subscribed, so calling it with no listener is a
        /// no-op.
        /// </summary>
        public void ShowInfo(string info)
        {
            if (HndShowMsg != null)
                HndShowMsg(info);
        }

        /// <summary>
        /// With no subscriber the question counts as answered "no", so callers never block or throw
        /// when there is no UI attached.
        /// </summary>
        public bool YesAnswer(string question)
        {
            if (HndYesAnswer == null)
                return false;
            return HndYesAnswer(question);
        }
        #endregion

        /// <summary>
        /// Sets a primary-key range; BuildRecordSetQry writes an equality when both ends match and
        /// swaps the ends when the first is larger.
        /// </summary>
        public void SetKeyID(long aidocB, long aidpctE)
        {
            object[] bkKeys = { aidocB };
            object[] ekKeys = { aidpctE };
            base.SetKey((int)DocFch.Columns.KeyEnum.PK_AIDoc, bkKeys, ekKeys);
        }

        /// <summary>
        /// Range over AI_Doc limited to one deleted state; the same flag goes into both key arrays
        /// because only the begin value is read back.
        /// </summary>
        public virtual void SetKeyAIDoc(long aidocI,
            long aidocF, DocFch.DeleteKey deleted)
        {
            object[] bkKeys = { aidocI, (short)deleted };
            object[] ekKeys = { aidocF, (short)deleted };
            base.SetKey((int)DocFch.Columns.KeyEnum.IX_AI_Doc_Deleted, bkKeys, ekKeys);
        }

        /// <summary>
        /// Range over the pair (document type, number) compared in that order, so it can span
        /// several document types; see the IX_DocTipoNrDocDeleted case below.
        /// </summary>
        public virtual void SetKeyTpDoc(long tpdocI,
            long nrdocI, long tpdocF, long nrdocF, DocFch.DeleteKey deleted)
        {
            object[] bkKeys = { tpdocI, nrdocI, (short)deleted };
            object[] ekKeys = { tpdocF, nrdocF, (short)deleted };
            base.SetKey((int)DocFch.Columns.KeyEnum.IX_DocTipoNrDocDeleted, bkKeys, ekKeys);
        }

        /// <summary>
        /// Date range over DtDocum within one deleted state; the bounds are not swapped, so dtdocI
        /// must not exceed dtdocF or the BETWEEN matches nothing.
        /// </summary>
        public virtual void SetKeyDtDoc(long dtdocI,
            long dtdocF, DocFch.DeleteKey deleted)
        {
            object[] bkKeys = { dtdocI, (short)deleted };
            object[] ekKeys = { dtdocF, (short)deleted };
            base.SetKey((int)DocFch.Columns.KeyEnum.IX_DtDoc_Deleted, bkKeys, ekKeys);
        }

        /// <summary>
        /// Range of AI_Terc values within one deleted state; as with the date range, the lower
        /// bound must come first.
        /// </summary>
        public virtual void SetKeyTerc(long tercI,
            long tercF, DocFch.DeleteKey deleted)
        {
            object[] bkKeys = { tercI, (short)deleted };
            object[] ekKeys = { tercF, (short)deleted };
            base.SetKey((int)DocFch.Columns.KeyEnum.IX_AI_Terc_Deleted, bkKeys, ekKeys);
        }

        /// <summary>
        /// Uses the same array as begin and end key, since this key selects a single deleted state.
        /// </summary>
        public virtual void SetKeyDeleted(DocFch.DeleteKey deleted)
        {
            object[] keys = { (short)deleted };
            base.SetKey((int)DocFch.Columns.KeyEnum.IX_Deleted, keys, keys);
        }

        /// <summary>
        /// Loads one row by AI_Doc through the cached parameterized command; the result is null
        /// when the base returns no DocFchRec.
        /// </summary>
        public DocFchRec GetRec(long aidoc)
        {
            return this.GetRecord(GetCmdSelectID(aidoc)) as DocFchRec;
        }

        /// <summary>
        /// Exact match on type, number and deleted flag; ExistDocument, HasDigitalSignature and
        /// GetAss all pass false here, so they only see live rows.
        /// </summary>
        public DocFchRec GetRec_ByTpdoc(long tpdoc, long nrdoc, bool deleted)
        {
            return this.GetRecord(GetCmdSelectDocTipoNrDocDeleted(tpdoc, nrdoc, deleted)) as DocFchRec;
        }

        /// <summary>
        /// Fetches the row with the highest AI_Doc over the whole table, deleted rows included;
        /// Insert relies on this to reload the row it just wrote.
        /// </summary>
        public DocFchRec GetRec_LastID()
        {
            return this.GetRecord(GetCmdSelectLastID()) as DocFchRec;
        }

        public RecordSet GetRec_ByAITerc(long aiterc, bool deleted)
        {
            return this.GetRecordSet(GetCmdSelectAI_Terc_Deleted(aiterc, deleted));
        }

        public RecordSet GetRec_ByDt(long dtdoc, bool deleted)
        {
            return this.GetRecordSet(GetCmdSelectDtDoc_Deleted(dtdoc, deleted));
        }

        public RecordSet GetRec_ByDeleted(bool deleted)
        {
            return this.GetRecordSet(GetCmdSelectDeleted(deleted));
        }

        /// <summary>
        /// Proposes the next document number for a type without needing a table instance. Example:
        /// if the largest live NrDoc for the type is 41, it returns 42; if the query yields a value
        /// below 1, the LastNrDoc value in TBL_TpDoc seeds it, so 100 there gives 101; if that is
        /// also below 1, it returns 1.
        /// </summary>
        public static long GetNextNrDoc(IDatabase db, long tpdoc)
        {
            // Zero selects only live rows, so numbers of deleted documents are not considered when
            // the maximum is taken.
            byte deleted = (byte)DocFch.DeleteKey.False;
            DbParameter dbPrmTpDoc = db.CreateParameter();
            dbPrmTpDoc.ParameterName = "@p0"; dbPrmTpDoc.Value = tpdoc;
            DbParameter dbPrmDeleted = db.CreateParameter();
            dbPrmDeleted.ParameterName = "@p1"; dbPrmDeleted.Value = deleted;

            string query = string.Format(
                "SELECT MAX([{1}]) N FROM {0} WHERE [{2}]=@p0 AND [{3}]=@p1;",
            NAME, DocFch.Columns.Name.NrDoc, DocFch.Columns.Name.DocTipo, DocFch.Columns.Name.Deleted);
            long iLastNrdoc = db.ExecScalar<long>(query, dbPrmTpDoc, dbPrmDeleted);

            // A result below 1 means this table gives no usable number for the type, so the
            // per-type counter in TBL_TpDoc is used; the same @p0 parameter is reused for that
            // second query.
            if (iLastNrdoc < 1)
            {
                query = string.Format(
                "SELECT [{1}] FROM {0} WHERE [{2}]=@p0 LIMIT 1;",
                         "TBL_TpDoc", "LastNrDoc", "TpDoc");
                iLastNrdoc = db.ExecScalar<long>(query, dbPrmTpDoc);
            }
            if (iLastNrdoc >= 1)
                return ++iLastNrdoc;
            return 1;
        }

        /// <summary>
        /// Finds the live document of a type with the smallest AI_Doc, which is insertion order
        /// rather than number order; tpdoc is a long formatted into the text, so only a number can
        /// reach the SQL.
        /// </summary>
        public DocFchRec GetFirstDoc(long tpdoc)
        {
            string query = string.Format(
                "SELECT MIN([{1}]) N FROM [{0}] WHERE [{2}]={3} AND [{4}]=0;",
                DocFch.NAME, DocFch.Columns.Name.AI_Doc, DocFch.Columns.Name.DocTipo,
                tpdoc, DocFch.Columns.Name.Deleted);
            long aidoc = m_db.ExecScalar<long>(query);
            // A scalar of 0 is taken as "no document of this type" and gives null without a second
            // query.
            return aidoc == 0 ? null : GetRec(aidoc);
        }

        /// <summary>
        /// Same as GetFirstDoc but takes the largest AI_Doc, which is the most recently inserted
        /// live document of the type.
        /// </summary>
        public DocFchRec GetLastDoc(long tpdoc)
        {
            string query = string.Format(
                "SELECT MAX([{1}]) N FROM [{0}] WHERE [{2}]={3} AND [{4}]=0;",
                DocFch.NAME, DocFch.Columns.Name.AI_Doc, DocFch.Columns.Name.DocTipo,
                tpdoc, DocFch.Columns.Name.Deleted);
            long aidoc = m_db.ExecScalar<long>(query);
            return aidoc == 0 ? null : GetRec(aidoc);
        }

        /// <summary>
        /// Returns 0 when the type has no live document, so 0 never matches a real number below 1.
        /// </summary>
        public long GetFirstNrDoc(long tpdoc)
        {
            DocFchRec drecord = GetFirstDoc(tpdoc);
            return drecord == null ? 0 : drecord.NrDoc;
        }

        public long GetLastNrDoc(long tpdoc)
        {
            DocFchRec drecord = GetLastDoc(tpdoc);
            return drecord == null ? 0 : drecord.NrDoc;
        }

        /// <summary>
        /// Compares with the number in RecordLocal, so a current record must be loaded first or the
        /// property access fails on null.
        /// </summary>
        public bool IsFirstDoc(long tpdoc)
        {
            return GetFirstNrDoc(tpdoc) == RecordLocal.NrDoc;
        }

        /// <summary>
        /// True when the current record carries the same number as the newest live document of the
        /// type; like IsFirstDoc it needs RecordLocal set.
        /// </summary>
        public bool IsLastDoc(long tpdoc)
        {
            return GetLastNrDoc(tpdoc) == RecordLocal.NrDoc;
        }

        public bool ExistDocument(long tpdoc, long nrdoc)
        {
            return GetRec_ByTpdoc(tpdoc, nrdoc, false) != null;
        }

        /// <summary>
        /// A missing or deleted document reports false instead of raising an error.
        /// </summary>
        public bool HasDigitalSignature(long tpdoc, long nrdoc)
        {
            DocFchRec drecord = GetRec_ByTpdoc(tpdoc, nrdoc, false);
            if (drecord == null)
                return false;
            return drecord.HasDigitalSignature();
        }

        /// <summary>
        /// Only the newest live document of the type is checked, not every row; a type with no
        /// documents counts as all signed and returns true.
        /// </summary>
        public bool AllHaveDigitalSignature(long tpdoc)
        {
            DocFchRec drecord = GetLastDoc(tpdoc);
            if (drecord == null)
                return true;
            return drecord.HasDigitalSignature();
        }

        /// <summary>
        /// Returns the stored signature text of a live document, or null when no such document
        /// exists.
        /// </summary>
        public string GetAss(long tpdoc, long nrdoc)
        {
            DocFchRec drecord = GetRec_ByTpdoc(tpdoc, nrdoc, false);
            return drecord == null ? null : drecord.DigSign;
        }

        /// <summary>
        /// After a successful insert the current record is replaced by the row with the highest
        /// AI_Doc, so RecordLocal gets the id the database assigned; this assumes the new row holds
        /// the largest id.
        /// </summary>
        public override bool Insert()
        {
            bool result = base.Insert();
            if (result)
            {
                m_record = GetRec_LastID();
            }
            return result;
        }

        #region ABSTRACT METHODS
        /// <summary>
        /// Factory the base class uses for each row it reads; the record shares this table's column
        /// array so ordinals line up.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new DocFchRec(m_columns);
        }

        /// <summary>
        /// EXCEPTION returns the message stored in m_statusMessage, because its fixed description
        /// cannot carry the error details; other codes use the enum description for the current
        /// culture and fall back to the base text.
        /// </summary>
        public override string GetStatusMessage(int code)
        {
            if (code == (int)DocFch.DocStatus.EXCEPTION)
                return m_statusMessage;
            string desc = ((DocFch.DocStatus)code).GetDescription(m_culture.LCID);
            if (!string.IsNullOrEmpty(desc))
                return desc;
            return base.GetStatusMessage(code);
        }
        #endregion
        #endregion

        #region PROTECTED ABSTRACT METHODS
        /// <summary>
        /// Builds the range query for the key set by SetKey. Each key gives its own WHERE clause.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            // Key values are formatted into the SQL text after Convert.ToInt64 or Convert.ToInt16,
            // so only numeric text is appended; a non-numeric key value throws during conversion.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            switch ((DocFch.Columns.KeyEnum)m_keyEnum)
            {
                // Example: SetKeyID(9, 4) yields "[AI_Doc] BETWEEN 4 AND 9" after the swap, and
                // SetKeyID(7, 7) yields "[AI_Doc]=7"; this key adds no filter on Deleted.
                case DocFch.Columns.KeyEnum.PK_AIDoc:
                    {
                        long bkKey = Convert.ToInt64(m_keyValBeg[0]);
                        long ekKey = Convert.ToInt64(m_keyValEnd[0]);
                        // Only used as the temporary slot for swapping the two bounds.
                        long aiterc = 0;
                        if (bkKey == ekKey)
                            sb.AppendFormat(" [{0}]={1}", DocFch.Columns.Name.AI_Doc, bkKey);
                        else
                        {
                            if (bkKey > ekKey)
                            {
                                aiterc = ekKey;
                                ekKey = bkKey;
                                bkKey = aiterc;
                            }
                            sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                                DocFch.Columns.Name.AI_Doc, bkKey, ekKey);
                        }
                    }
                    break;
                case DocFch.Columns.KeyEnum.IX_AI_Doc_Deleted:
                    AppendRange(sb, DocFch.Columns.Name.AI_Doc);
                    break;
                case DocFch.Columns.KeyEnum.IX_DtDoc_Deleted:
                    AppendRange(sb, DocFch.Columns.Name.DtDocum);
                    break;
                case DocFch.Columns.KeyEnum.IX_AI_Terc_Deleted:
                    AppendRange(sb, DocFch.Columns.Name.AI_Terc);
                    break;
                // A single-value key, so only the begin array is read.
                case DocFch.Columns.KeyEnum.IX_Deleted:
                    sb.AppendFormat(" [{0}]={1}", DocFch.Columns.Name.Deleted,
                        Convert.ToInt16(m_keyValBeg[0]));
                    break;
                // The key arrays hold (type, number, deleted) in that order.
                case DocFch.Columns.KeyEnum.IX_DocTipoNrDocDeleted:
                    {
                        object[] beg = m_keyValBeg;
                        object[] end = m_keyValEnd;
                        // Lexicographic range on (TpDoc, NrDoc). Example: begin (1, 10) and end
                        // (2, 5) match type 1 with NrDoc >= 10, any type strictly between 1 and 2,
                        // and type 2 with NrDoc <= 5; the Deleted filter comes from the begin key.
                        sb.AppendFormat(" ([{0}]>{2} OR ([{0}]={2} AND [{1}]>={3})) AND ([{0}]<{4} OR ([{0}]={4} AND [{1}]<={5})) AND [{6}]={7}",
                            DocFch.Columns.Name.DocTipo, DocFch.Columns.Name.NrDoc,
                            Convert.ToInt64(beg[0]), Convert.ToInt64(beg[1]),
                            Convert.ToInt64(end[0]), Convert.ToInt64(end[1]),
                            DocFch.Columns.Name.Deleted, Convert.ToInt16(beg[2]));
                    }
                    break;
            }
            // A key value outside the handled cases adds no condition, and the text then ends at
            // "WHERE;".
            sb.Append(";");
            return sb;
        }

        /// <summary>
        /// Shared shape for two-part keys (value, deleted): an inclusive BETWEEN on the column plus
        /// equality on Deleted, taken from beg[1]; the bounds are used in the order given.
        /// </summary>
        private void AppendRange(StringBuilder sb, string column)
        {
            object[] beg = m_keyValBeg;
            object[] end = m_keyValEnd;
            sb.AppendFormat(" [{0}] BETWEEN {1} AND {2} AND [{3}]={4}", column,
                Convert.ToInt64(beg[0]), Convert.ToInt64(end[0]),
                DocFch.Columns.Name.Deleted, Convert.ToInt16(beg[1]));
        }
        #endregion

        #region PROTECTED METHODS
        /// <summary>
        /// Cache names for the prepared commands; each GetCmd* method stores and fetches its
        /// command under the ToString of one of these values.
        /// </summary>
        protected enum CmdListName
        {
            selAIDoc, selDeleted, selTpDocNrDocDeleted,
            selAIDocDtDocDeleted, selAITercDeleted, selLastID
        }

        /// <summary>
        /// The command is built once per table instance and cached; later calls only rebind the
        /// value, so the returned command is shared and is overwritten by the next call.
        /// </summary>
        protected DbCommand GetCmdSelectID(long aidoc)
        {
            DbCommand dbcmd = GetCommand(CmdListName.selAIDoc.ToString());
            if (dbcmd == null)
            {
                DbParameter dbPrmAIDoc = GetDbParameter((int)DocFch.Columns.Number.AI_Doc);
                dbcmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, DocFch.Columns.Name.AI_Doc, dbPrmAIDoc.ParameterName), dbPrmAIDoc);
                AddCommand(CmdListName.selAIDoc.ToString(), dbcmd);
            }
            // Parameters[0] is the single parameter passed at creation, so this index stays valid
            // whether the command was just built or came from the cache.
            dbcmd.Parameters[0].Value = aidoc;
            return dbcmd;
        }

        protected DbCommand GetCmdSelectAI_Terc_Deleted(long aiterc, bool deleted)
        {
            // The bool is mapped to the DeleteKey values 1 and 0, the values stored in the Deleted
            // column.
            byte iDeleted = deleted ? (byte)RALTAREL.Table.DocFch.DeleteKey.True : (byte)RALTAREL.Table.DocFch.DeleteKey.False;
            DbCommand dbcmd = GetCommand(CmdListName.selAITercDeleted.ToString());
            if (dbcmd == null)
            {
                DbParameter dbPrmAI_Terc = GetDbParameter((int)DocFch.Columns.Number.AI_Doc);
                DbParameter dbPrmDeleted = GetDbParameter((int)DocFch.Columns.Number.Deleted);
                dbcmd = m_db.GetCommand(string.Format(
                    "SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};",
                    NAME, DocFch.Columns.Name.AI_Terc, dbPrmAI_Terc.ParameterName,
                    DocFch.Columns.Name.Deleted, dbPrmDeleted.ParameterName), dbPrmAI_Terc, dbPrmDeleted);
                AddCommand(CmdListName.selAITercDeleted.ToString(), dbcmd);
            }
            // Positions 0 and 1 follow the order the parameters were passed to m_db.GetCommand, so
            // that order and these assignments must be changed together.
            dbcmd.Parameters[0].Value = aiterc;
            dbcmd.Parameters[1].Value = iDeleted;
            return dbcmd;
        }

        protected DbCommand GetCmdSelectDocTipoNrDocDeleted(long tpdoc, long nrdoc, bool deleted)
        {
            // Same true-to-1, false-to-0 mapping as the other bool-based lookups.
            byte iDeleted = deleted ? (byte)DocFch.DeleteKey.True : (byte)DocFch.DeleteKey.False;
            DbCommand dbcmd = GetCommand(CmdListName.selTpDocNrDocDeleted.ToString());
            if (dbcmd == null)
            {
                DbParameter dbPrmTpDoc = GetDbParameter((int)DocFch.Columns.Number.DocTipo);
                DbParameter dbPrmNrDoc = GetDbParameter((int)DocFch.Columns.Number.NrDoc);
                DbParameter dbPrmDeleted = GetDbParameter((int)DocFch.Columns.Number.Deleted);
                dbcmd = m_db.GetCommand(string.Format(
                    "SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4} AND [{5}]={6};",
                    NAME, DocFch.Columns.Name.DocTipo, dbPrmTpDoc.ParameterName,
                    DocFch.Columns.Name.NrDoc, dbPrmNrDoc.ParameterName,
                    DocFch.Columns.Name.Deleted, dbPrmDeleted.ParameterName),
                    dbPrmTpDoc, dbPrmNrDoc, dbPrmDeleted);
                AddCommand(CmdListName.selTpDocNrDocDeleted.ToString(), dbcmd);
            }
            // Indexes 0 to 2 match the creation order type, number, deleted.
            dbcmd.Parameters[0].Value = tpdoc;
            dbcmd.Parameters[1].Value = nrdoc;
            dbcmd.Parameters[2].Value = iDeleted;
            return dbcmd;
        }

        /// <summary>
        /// Matches an exact DtDocum value, not a day range, so a caller has to pass the stored
        /// value exactly.
        /// </summary>
        protected DbCommand GetCmdSelectDtDoc_Deleted(long dtdoc, bool deleted)
        {
            byte iDeleted = deleted ? (byte)DocFch.DeleteKey.True : (byte)DocFch.DeleteKey.False;
            DbCommand dbcmd = GetCommand(CmdListName.selAIDocDtDocDeleted.ToString());
            if (dbcmd == null)
            {
                DbParameter dbPrmDtDoc = GetDbParameter((int)DocFch.Columns.Number.DtDocum);
                DbParameter dbPrmDeleted = GetDbParameter((int)DocFch.Columns.Number.Deleted);
                dbcmd = m_db.GetCommand(string.Format(
                    "SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};",
                    NAME, DocFch.Columns.Name.DtDocum, dbPrmDtDoc.ParameterName,
                    DocFch.Columns.Name.Deleted, dbPrmDeleted.ParameterName), dbPrmDtDoc, dbPrmDeleted);
                AddCommand(CmdListName.selAIDocDtDocDeleted.ToString(), dbcmd);
            }
            dbcmd.Parameters[0].Value = dtdoc;
            dbcmd.Parameters[1].Value = iDeleted;
            return dbcmd;
        }

        /// <summary>
        /// Returns every row with the given deleted state; with false that is all live documents.
        /// </summary>
        protected DbCommand GetCmdSelectDeleted(bool deleted)
        {
            byte iDeleted = deleted ? (byte)DocFch.DeleteKey.True : (byte)DocFch.DeleteKey.False;
            DbCommand dbcmd = GetCommand(CmdListName.selDeleted.ToString());
            if (dbcmd == null)
            {
                DbParameter dbPrmDeleted = GetDbParameter((int)DocFch.Columns.Number.Deleted);
                dbcmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, DocFch.Columns.Name.Deleted, dbPrmDeleted.ParameterName), dbPrmDeleted);
                AddCommand(CmdListName.selDeleted.ToString(), dbcmd);
            }
            dbcmd.Parameters[0].Value = iDeleted;

            return dbcmd;
        }

        /// <summary>
        /// Has no parameters, so the cached command is returned unchanged; the subquery takes the
        /// maximum AI_Doc over all rows, deleted ones included.
        /// </summary>
        protected DbCommand GetCmdSelectLastID()
        {
            DbCommand dbcmd = GetCommand(CmdListName.selLastID.ToString());
            if (dbcmd == null)
            {
                dbcmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]=(SELECT MAX([{1}]) FROM [{0}]);",
                    NAME, DocFch.Columns.Name.AI_Doc));
                AddCommand(CmdListName.selLastID.ToString(), dbcmd);
            }

            return dbcmd;
        }
        #endregion
    }
}
