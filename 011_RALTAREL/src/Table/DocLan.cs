/*
 * Reads and updates the document-line table TBL_DocLan through the SQLite table base. The nested
 * Columns class declares the 18 columns, a primary key on AI_Lan, two indexes and two foreign
 * keys. Callers pick a key and a range with the SetKey* methods, and BuildRecordSetQry later turns
 * the stored key and bounds into a WHERE clause. Single lookups use cached parameterized commands.
 * The regularization methods change fields of the loaded RecordLocal and then call Update, so a
 * record must be loaded first.
 */
using System;
using System.Text;
using System.Data.Common;
using RALTAREL.Common;
using RALTAREL.DB;
using System.Diagnostics;

namespace RALTAREL.Table
{
    [Serializable]
    public class DocLan : SQLiteTableBase
    {
        #region Constants
        /// <summary>
        /// Sizes the column array passed to the base; it must equal the number of Number entries (0
        /// to 17, so 18).
        /// </summary>
        public const int MAX_COLUMNS = 18;
        /// <summary>
        /// Used as the NVARCHAR length of the Obs column.
        /// </summary>
        public const short MAXLEN_OBS = 32;
        public const string NAME = "TBL_DocLan";
        #endregion

        protected DbCommand m_pcmd_selectByAILan;

        #region public structs
        /// <summary>
        /// Stored as a short in the third key element; False (0) and True (1) are compared with the
        /// BIT column MovStock or Pendente, while All (2) makes BuildRecordSetQry drop that filter.
        /// </summary>
        public enum MovStockPendenteKey : short
        {
            False = 0,
            True = 1,
            All = 2
        }

        public enum Version : short
        {
            Last = 0
        }
        /// <summary>
        /// Each Column is stored at the index equal to its Number value, so
        /// m_columns[(int)Number.X] and the parameter lookups by Number always point at the same
        /// column.
        /// </summary>
        public class Columns : ColumColletion
        {
            #region public structs
            /// <summary>
            /// The value passed to SetKey and switched on in BuildRecordSetQry; the two IX_* names
            /// also become the SQL index names through ToString().
            /// </summary>
            public enum KeyEnum
            {
                PK_AILan = 0,
                IX_AIDocAILanMovStock = 1,
                IX_AIDocAILanPendente = 2
            }
            public enum Number
            {
                AI_Lan = 0,
                AI_Doc = 1,
                AI_Art = 2,
                Qtd = 3,
                QtdA = 4,
                UniB = 5,
                UniL = 6,
                Descnt = 7,
                TxIVA = 8,
                Obs = 9,
                MovStock = 10,
                QtdBonus = 11,
                Pendente = 12,
                MRegF = 13,
                QtdReg = 14,
                QtdAReg = 15,
                TransfDe = 16,
                NrLan = 17
            }
            /// <summary>
            /// SQL column names; Descnt maps to "Desconto", so the member name and the column name
            /// differ for that column.
            /// </summary>
            public struct Name
            {
                public const string AI_Lan = "AI_Lan";
                public const string AI_Doc = "AI_Doc";
                public const string AI_Art = "AI_Art";
                public const string Qtd = "Qtd";
                public const string QtdA = "QtdA";
                public const string UniB = "UniB";
                public const string UniL = "UniL";
                public const string Descnt = "Desconto";
                public const string TxIVA = "TxIVA";
                public const string Obs = "Obs";
                public const string MovStock = "MovStock";
                public const string QtdBonus = "QtdBonus";
                public const string Pendente = "Pendente";
                public const string MRegF = "MRegF";
                public const string QtdReg = "QtdReg";
                public const string QtdAReg = "QtdAReg";
                public const string TransfDe = "TransfDe";
                public const string NrLan = "NrLan";
            }
            public struct Param
            {
                public const string AI_Lan = "@AI_Lan";
                public const string AI_Doc = "@AI_Doc";
                public const string AI_Art = "@AI_Art";
                public const string Qtd = "@Qtd";
                public const string QtdA = "@QtdA";
                public const string UniB = "@UniB";
                public const string UniL = "@UniL";
                public const string Descnt = "@Desconto";
                public const string TxIVA = "@TxIVA";
                public const string Obs = "@Obs";
                public const string MovStock = "@MovStock";
                public const string QtdBonus = "@QtdBonus";
                public const string Pendente = "@Pendente";
                public const string MRegF = "@MRegF";
                public const string QtdReg = "@QtdReg";
                public const string QtdAReg = "@QtdAReg";
                public const string TransfDe = "@TransfDe";
                public const string NrLan = "@NrLan";
            }
            #endregion
            #region Constructors
            public Columns()
                : base(NAME, MAX_COLUMNS)
            {
                // Marks AI_Lan as the auto-incremented column, consistent with its IDENTITY
                // definition below.
                m_autoIncIndex = (int)DocLan.Columns.Number.AI_Lan;
                // AI_Lan is the only column given the extra true argument, and it is also the only
                // primary key column.
                m_columns[0] = new Column(Name.AI_Lan,
                    (int)Number.AI_Lan,
                    true,
                    String.Format("[{0}] BIGINT PRIMARY KEY IDENTITY NOT NULL", Name.AI_Lan));

                m_columns[1] = new Column(Name.AI_Doc,
                    (int)Number.AI_Doc,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Doc));

                m_columns[2] = new Column(Name.AI_Art,
                    (int)Number.AI_Art,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Art));

                m_columns[3] = new Column(Name.Qtd,
                    (int)Number.Qtd,
                    String.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Qtd));

                m_columns[4] = new Column(Name.QtdA,
                    (int)Number.QtdA,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.QtdA));

                m_columns[5] = new Column(Name.UniB,
                    (int)Number.UniB,
                    String.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.UniB));

                m_columns[6] = new Column(Name.UniL,
                    (int)Number.UniL,
                    String.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.UniL));

                m_columns[7] = new Column(Name.Descnt,
                    (int)Number.Descnt,
                    String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Descnt));

                m_columns[8] = new Column(Name.TxIVA,
                    (int)Number.TxIVA,
                    String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TxIVA));

                // Obs is the only column without NOT NULL or a DEFAULT, so it can hold NULL; its
                // length is MAXLEN_OBS (32).
                m_columns[9] = new Column(Name.Obs,
                    (int)Number.Obs,
                    String.Format("[{0}] NVARCHAR({1})", Name.Obs, MAXLEN_OBS));

                m_columns[10] = new Column(Name.MovStock,
                    (int)Number.MovStock,
                    String.Format("[{0}] BIT NOT NULL DEFAULT (0)", Name.MovStock));

                m_columns[11] = new Column(Name.QtdBonus,
                    (int)Number.QtdBonus,
                    String.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdBonus));

                m_columns[12] = new Column(Name.Pendente,
                    (int)Number.Pendente,
                    String.Format("[{0}] BIT NOT NULL DEFAULT (0)", Name.Pendente));

                m_columns[13] = new Column(Name.MRegF,
                    (int)Number.MRegF,
                    String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.MRegF));

                m_columns[14] = new Column(Name.QtdReg,
                    (int)Number.QtdReg,
                    String.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdReg));

                m_columns[15] = new Column(Name.QtdAReg,
                    (int)Number.QtdAReg,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.QtdAReg));

                m_columns[16] = new Column(Name.TransfDe,
                    (int)Number.TransfDe,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.TransfDe));

                m_columns[17] = new Column(Name.NrLan,
                    (int)Number.NrLan,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.NrLan));

                #region PK
                // The primary key covers AI_Lan alone, which is why SetKeyLan builds one-element
                // keys.
                m_pKey = new PrimaryKey(
                    "PK_TBL_DocLan",
                    new IColumn[] { m_columns[(int)DocLan.Columns.Number.AI_Lan] });
                #endregion

                #region indexes
                // Index columns are AI_Doc, AI_Lan, MovStock in that order, the same order as the
                // three-element key built by SetKeyAIDocAILanMovStock.
                String pdIx_q = TableBase.GetStmtCreateIndex(
                    Columns.KeyEnum.IX_AIDocAILanMovStock.ToString(),
                    DocLan.NAME,
                    true,
                    true,
                    ColumnSortModeEnum.ASC,
                    DocLan.Columns.Name.AI_Doc,
                    DocLan.Columns.Name.AI_Lan,
                    DocLan.Columns.Name.MovStock).ToString();
                // Same layout as the index above, with Pendente as the third column, matching
                // SetKeyPendente.
                String ix1_q = TableBase.GetStmtCreateIndex(
                    Columns.KeyEnum.IX_AIDocAILanPendente.ToString(),
                    DocLan.NAME,
                    true,
                    true,
                    ColumnSortModeEnum.ASC,
                    DocLan.Columns.Name.AI_Doc,
                    DocLan.Columns.Name.AI_Lan,
                    DocLan.Columns.Name.Pendente).ToString();
                
                m_indexes = new TableIndexDefinition(new String[] { pdIx_q, ix1_q });
                #endregion

                #region FK
                // Links AI_Doc to TBL_DocFch and passes Cascade for both the delete and the update
                // action.
                String fk1_q = TableBase.GetStmtCreateFK(true,
                    "FK_AI_Doc",
                    "TBL_DocFch",
                    OnDeleteOnUpdateEnum.Cascade,
                    OnDeleteOnUpdateEnum.Cascade,
                    DocLan.Columns.Name.AI_Doc).ToString();

                // Links AI_Art to TBL_Art, also with Cascade for delete and update.
                String fk2_q = TableBase.GetStmtCreateFK(true,
                    "FK_AI_Art",
                    "TBL_Art",
                    OnDeleteOnUpdateEnum.Cascade,
                    OnDeleteOnUpdateEnum.Cascade,
                    DocLan.Columns.Name.AI_Art).ToString();
                #endregion

                // Both foreign key statements are kept as table constraints; the index statements
                // are stored separately in m_indexes.
                m_table_constraints = new TableConstraintDefinition(new String[] { fk1_q, fk2_q });
            }
            #endregion
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Each DocLan builds its own Columns instance, so the schema objects are not shared
        /// between table objects.
        /// </summary>
        public DocLan(IDatabase db)
            : base(NAME, db, new DocLan.Columns())
        {
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The getter uses an as-cast, so it yields null when m_record is unset or holds another
        /// record type.
        /// </summary>
        public DocLanRec RecordLocal
        {
            get
            {
                return m_record as DocLanRec;
            }
            set
            {
                m_record = value;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// porder set the select key with more than one column
        /// </summary>
        /// <param name="ailanI">initial linha__</param>
        /// <param name="ailanF">final linha__</param>
        public virtual void SetKeyLan(long ailanI, long ailanF)
        {
            // Uses one element because PK_AILan has a single column; BuildRecordSetQry reads only
            // index 0 of each bound.
            object[] initialKey = { ailanI };
            object[] finalKey = { ailanF };
            SetKey((int)Columns.KeyEnum.PK_AILan, initialKey, finalKey);
        }
        /// <summary>
        /// porder set the select key with more than one column, include pendente
        /// </summary>
        /// <param name="aidocI">document id where lines start from</param>
        /// <param name="ailanI">initial linha__</param>
        /// <param name="aidocF">document id where lines ends on</param>
        /// <param name="ailanF">final linha__</param>
        /// <param name="pendente">false: not pending, true: pending, all: both</param>
        public virtual void SetKeyPendente(long aidocI, long ailanI, long aidocF, long ailanF, MovStockPendenteKey pendente)
        {
            // The pending flag is placed in both bounds, but BuildRecordSetQry reads it only from
            // the initial key; e.g. (5, 0, 5, 999, True) gives WHERE [AI_Doc]=5 AND [AI_Lan]
            // BETWEEN 0 AND 999 AND [Pendente]=1.
            object[] initialKey = { aidocI, ailanI, (short)pendente };
            object[] finalKey = { aidocF, ailanF, (short)pendente };
            SetKey((int)Columns.KeyEnum.IX_AIDocAILanPendente, initialKey, finalKey);
        }
        /// <summary>
        /// porder set the select key with more than one column, include movstock
        /// </summary>
        /// <param name="aidocI">document id where lines start from</param>
        /// <param name="ailanI">initial linha__</param>
        /// <param name="aidocF">document id where lines ends on</param>
        /// <param name="ailanF">final linha__</param>
        /// <param name="movstock">false: don't moves stock, true: moves stock, all: both</param>
        public virtual void SetKeyAIDocAILanMovStock(long aidocI, long ailanI, long aidocF, long ailanF, MovStockPendenteKey movstock)
        {
            // Same key layout as SetKeyPendente, but selects the MovStock index, so the third
            // element filters on MovStock instead.
            object[] initialKey = { aidocI, ailanI, (short)movstock };
            object[] finalKey = { aidocF, ailanF, (short)movstock };
            SetKey((int)Columns.KeyEnum.IX_AIDocAILanMovStock, initialKey, finalKey);
        }
        /// <summary>
        /// Reuses the cached selAILan command with the id bound as a parameter; the as-cast gives
        /// null if the result is not a DocLanRec.
        /// </summary>
        public DocLanRec GetRec_ByID(long ailan)
        {
            return GetRecord(this.GetCmdSelectID(ailan)) as DocLanRec;
        }
        /// <summary>
        /// Fetches the row with the highest AI_Lan; Insert relies on this to reload the row it just
        /// created.
        /// </summary>
        public DocLanRec GetRec_LastID()
        {
            return GetRecord(this.GetCmdSelectLastID()) as DocLanRec;
        }
        /// <summary>
        /// Returns every line whose AI_Doc equals the given document id, using the cached selAIDoc
        /// command.
        /// </summary>
        public RecordSet GetRecSet_ByAIDoc(long aidoc)
        {
            return GetRecordSet(this.GetCmdSelectAIDoc(aidoc));
        }

        public long CountLanToTal()
        {
            // Counts AI_Lan over the whole table, with no filter.
            String sql_q = String.Format("SELECT COUNT([{1}]) T FROM [{0}];",
                NAME, DocLan.Columns.Name.AI_Lan);
            return m_db.ExecScalar<long>(sql_q);
        }
        /// <summary>
        /// Obter o número de lançamentos do documento
        /// </summary>
        public long CountLan(long aidoc)
        {
            // The document id is formatted into the SQL text as a number, unlike
            // GetCmdSelectAIDoc, which binds it as a parameter.
            String sql_q = String.Format("SELECT COUNT([{1}]) T FROM [{0}] WHERE [{2}]={3};",
                NAME, DocLan.Columns.Name.AI_Lan, DocLan.Columns.Name.AI_Doc, aidoc);
            return m_db.ExecScalar<long>(sql_q);
        }

        /// <summary>
        /// Indica se o documento tem lançamentos.
        /// </summary>
        /// <param name="aidoc">id do documento</param>
        public bool HasLan(long aidoc)
        {
            // Reads the AI_Lan of the first matching line; the result is true only when that
            // scalar is nonzero.
            String sql_q = String.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};",
                NAME, DocLan.Columns.Name.AI_Lan, DocLan.Columns.Name.AI_Doc, aidoc);
            return m_db.ExecScalar<long>(sql_q) == 0 ? false : true;
        }
        public bool HasLanAgr(long ailan)
        {
            // Queries TBL_DocLanAgr rather than this table; placeholder {1} is used both as the
            // selected column and as the filtered column.
            String sql_q = String.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{1}]={2};",
                "TBL_DocLanAgr", DocLan.Columns.Name.AI_Lan, ailan);
            return m_db.ExecScalar<long>(sql_q) == 0 ? false : true;
        }
        /// <summary>
        /// Force regularization marking it with a code, because we don't have the next document
        /// </summary>
        /// <param name="motivo">motive code, must be 1 or greater</param>
        /// <returns>true if succeed or false</returns>
        public virtual bool ForcarRegularizacao(Int16 motivo)
        {
            // A motivo below 1 returns false at once and leaves the record untouched.
            bool returnVal = false;

            if (motivo < 1)
                return returnVal;

            // The asserts only report failures; the if below repeats the same conditions, so the
            // update runs only when all of them hold.
            Trace.Assert(RecordLocal != null, "DocLan.ForcarRegularizacao: record must not be null.");
            Trace.Assert(RecordLocal.AI_Lan > 0, "DocLan.ForcarRegularizacao: Não é possível forçar a regularização de "
                + " lançamento inexistente.");
            Trace.Assert(RecordLocal.Pendente, "DocLan.ForcarRegularizacao: Não é possível forçar a regularização de "
                + " lançamento já regularizado.");

            if (RecordLocal != null &&
                RecordLocal.AI_Lan > 0 &&
                RecordLocal.Pendente
                )
            {
                // A nonzero MRegF is what marks the regularization as forced;
                // AnularRegularizacaoForcada undoes it by setting MRegF back to 0.
                RecordLocal.MRegF = motivo;
                RecordLocal.Pendente = false;
                // The method's result is exactly the result of Update.
                returnVal = Update();
            }

            return returnVal;
        }
        /// <summary>
        /// Anular regularização forçada por ter apenas o motivo
        /// </summary>
        /// <returns>true if succeed or false</returns>
        public virtual bool AnularRegularizacaoForcada()
        {
            // The guard below checks that the record exists, has an id and is not pending; MRegF >
            // 0 is asserted but is not part of the guard.
            bool returnVal = false;

            Trace.Assert(RecordLocal != null, "DocLan.AnularRegularizacaoForcada: Não é possível anular regularização de "
                + " lançamento nulo.");
            Trace.Assert(RecordLocal.AI_Lan > 0, "DocLan.AnularRegularizacaoForcada: Não é possível anular regularização de "
                + " lançamento inexistente.");
            Trace.Assert(!RecordLocal.Pendente, "DocLan.AnularRegularizacaoForcada: Não é possível anular regularização de "
                + " lançamento não regularizado.");
            Trace.Assert(RecordLocal.MRegF > 0, "DocLan.AnularRegularizacaoForcada: Esta regulaarização não foi forçada"
                + "\"Motivo inexistente\".");

            if (RecordLocal != null &&
                RecordLocal.AI_Lan > 0 &&
                !RecordLocal.Pendente
                )
            {
                // retirar códigos de motivo
                RecordLocal.MRegF = 0;
                // pendente se ainda houver quantidade em aberto
                RecordLocal.Pendente = RecordLocal.HasQtdEmAberto();
                // Pendente is recomputed from the record's own open-quantity check before saving,
                // so a line with nothing left open stays regularized.
                returnVal = Update();
            }

            return returnVal;
        }

        /// <summary>
        /// Al anular un lan en estado regularizado, one must adjust Pendente & Cumprido
        /// </summary>
        /// <param name="qtdreg">quantidade regularizada a retirar</param>
        /// <returns>true if succeed or false</returns>
        public bool AnularRegularizacao(double qtdreg)
        {
            // Subtracts without checking RecordLocal; e.g. QtdReg 10 with qtdreg 4 leaves 6, then
            // Pendente is set true unless HasRegForcada reports a forced regularization.
            RecordLocal.QtdReg -= qtdreg;
            RecordLocal.Pendente = !RecordLocal.HasRegForcada();
            return Update();
        }
        /// <summary>
        /// Calcular preço válido
        /// </summary>
        public virtual double GetPrecoValido(ref double desconto, ref double unitariobruto)
        {
            // Treats desconto as a fraction: unitariobruto 20 and desconto 0.1 give 20 - 2 = 18;
            // neither ref argument is modified.
            return unitariobruto - (unitariobruto * desconto);
        }
        #endregion

        #region DBTableBase Members
        public override bool Insert()
        {
            // After a successful insert, RecordLocal is replaced by the row with the highest
            // AI_Lan so it carries the generated id; on failure the record is left as it was.
            bool ok = base.Insert();

            if (ok)
                RecordLocal = GetRec_LastID();

            return ok;
        }
        #endregion

        #region IRecordSet Members
        public override IRecord CreateRecord()
        {
            // Builds an empty DocLanRec over this table's column definitions.
            return new DocLanRec(m_columns);
        }

        #region Status code & messages
        /// <summary>
        /// Devolve a mensagem corresponde ao código de estado.
        /// </summary>
        /// <param name="code">código de estado</param>
        public override String GetStatusMessage(int code)
        {
            // EXCEPTION returns the stored m_statusMessage instead of the enum description.
            if (code == (int)LanStatus.EXCEPTION)
                return m_statusMessage;
            
            // Looks up the description for the current culture; an empty result falls through to
            // the base message.
            String message = ((DocLan.LanStatus)code).GetDescription(m_culture.LCID);
            if (!String.IsNullOrEmpty(message))
                return message;

            // default... is base
            return base.GetStatusMessage(code);
        }

        /// <summary>
        /// Negative values are error codes and 0 is OK; the values are passed as int to
        /// GetStatusMessage.
        /// </summary>
        public enum LanStatus : int
        {
            [EnumDescription("Erro desconhecido.", LCID = 0x816)]
            EXCEPTION = -10000,
            [EnumDescription("O lançamento está a ser usado em transferências de documentos.Não pode ser anulado.")]
            LANC_CANNOTDELETE_TRANSFDOC = -9999,
            [EnumDescription("OK")]
            OK = 0
        }
        #endregion
        #endregion

        #region protected methods
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sql = new StringBuilder();

            // The switch below appends the conditions right after WHERE, so each case starts its
            // first condition with a leading space and no AND.
            sql.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            switch ((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_AILan:
                    long lanIni, lanFin;

                    lanIni = Convert.ToInt64(m_keyValBeg[0]);
                    lanFin = Convert.ToInt64(m_keyValEnd[0]);

                    long tmp = 0;
                    // Equal bounds give an equality test; otherwise the bounds are swapped if
                    // needed so BETWEEN gets the lower one first, e.g. SetKeyLan(9, 3) gives
                    // BETWEEN 3 AND 9.
                    if (lanIni == lanFin)
                    {
                        sql.AppendFormat(" [{0}]={1}",
                            DocLan.Columns.Name.AI_Lan, lanIni);
                    }
                    else
                    {
                        if (lanIni > lanFin)
                        {
                            tmp = lanFin;
                            lanFin = lanIni;
                            lanIni = tmp;
                        }
                        sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                            DocLan.Columns.Name.AI_Lan, lanIni, lanFin);
                    }

                    break;

                // Both index keys share the layout document id, line id, flag, so one branch
                // serves both.
                case Columns.KeyEnum.IX_AIDocAILanMovStock:
                case Columns.KeyEnum.IX_AIDocAILanPendente:
                    long aidocIni, aidocFin, ailanIni, ailanFin;
                    short motStck;

                    aidocIni = Convert.ToInt64(m_keyValBeg[0]);
                    aidocFin = Convert.ToInt64(m_keyValEnd[0]);
                    ailanIni = Convert.ToInt64(m_keyValBeg[1]);
                    ailanFin = Convert.ToInt64(m_keyValEnd[1]);
                    // The flag is read only from the initial key.
                    motStck = Convert.ToInt16(m_keyValBeg[2]);

                    tmp = 0;
                    // AI_Doc and AI_Lan each get their own equality or BETWEEN test, joined with
                    // AND.
                    if (aidocIni == aidocFin)
                    {
                        sql.AppendFormat(" [{0}]={1}",
                            DocLan.Columns.Name.AI_Doc, aidocFin);
                    }
                    else
                    {
                        if (aidocIni > aidocFin)
                        {
                            tmp = aidocFin;
                            aidocFin = aidocIni;
                            aidocIni = tmp;
                        }
                        sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                            DocLan.Columns.Name.AI_Doc, aidocIni, aidocFin);
                    }
                    if (ailanIni == ailanFin)
                    {
                        sql.AppendFormat(" AND [{0}]={1}",
                            DocLan.Columns.Name.AI_Lan, ailanFin);
                    }
                    else
                    {
                        if (ailanIni > ailanFin)
                        {
                            tmp = ailanFin;
                            ailanFin = ailanIni;
                            ailanIni = tmp;
                        }
                        sql.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}",
                            DocLan.Columns.Name.AI_Lan, ailanIni, ailanFin);
                    }
                    // All skips the flag; otherwise m_keyEnum decides whether MovStock or Pendente
                    // is compared.
                    if (motStck != (short)MovStockPendenteKey.All)
                    {
                        if (m_keyEnum == (int)Columns.KeyEnum.IX_AIDocAILanMovStock)
                            sql.AppendFormat(" AND [{0}]={1}",
                                DocLan.Columns.Name.MovStock, motStck);
                        else if (m_keyEnum == (int)Columns.KeyEnum.IX_AIDocAILanPendente)
                            sql.AppendFormat(" AND [{0}]={1}",
                                DocLan.Columns.Name.Pendente, motStck);
                    }
                    break;
            }

            sql.Append(";");

            return sql;
        }
        #endregion

        #region Commands
        protected DbCommand GetCmdSelectID(long ailan)
        {
            // Commands are cached under the CmdListName text, so the SQL is built once per table
            // object and only the parameter value changes on later calls.
            DbCommand dbCmd = GetCommand(CmdListName.selAILan.ToString());
            // if already created, only set the parameter
            if (dbCmd == null)
            {
                // The parameter is built from the AI_Lan column definition; being the only
                // parameter, it sits at index 0, which equals Number.AI_Lan.
                DbParameter pAILan = GetDbParameter((int)DocLan.Columns.Number.AI_Lan);

                String sql = String.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, DocLan.Columns.Name.AI_Lan, pAILan.ParameterName);

                dbCmd = m_db.GetCommand(sql, pAILan);

                AddCommand(CmdListName.selAILan.ToString(), dbCmd);
            }
            // set the parameter
            dbCmd.Parameters[(int)DocLan.Columns.Number.AI_Lan].Value = ailan;

            return dbCmd;
        }
        protected DbCommand GetCmdSelectAIDoc(long aidoc)
        {
            DbCommand dbCmd = GetCommand(CmdListName.selAIDoc.ToString());
            // if already created, only set the parameter
            if (dbCmd == null)
            {
                DbParameter pAIDoc = GetDbParameter((int)DocLan.Columns.Number.AI_Doc);

                // Selects all lines of one document through a single bound parameter, which is set
                // at index 0 below.
                String sql = String.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, DocLan.Columns.Name.AI_Doc, pAIDoc.ParameterName);

                dbCmd = m_db.GetCommand(sql, pAIDoc);

                AddCommand(CmdListName.selAIDoc.ToString(), dbCmd);
            }
            // set the parameter
            dbCmd.Parameters[0].Value = aidoc;

            return dbCmd;
        }
        protected DbCommand GetCmdSelectLastID()
        {
            DbCommand dbCmd = GetCommand(CmdListName.selLastID.ToString());
            // if already created, only set the parameter
            if (dbCmd == null)
            {
                // The subquery picks MAX(AI_Lan), so the command needs no parameter and returns
                // the most recently numbered line.
                String sql = String.Format("SELECT * FROM [{0}] WHERE [{1}]=(SELECT MAX([{1}]) FROM [{0}]);",
                    NAME, DocLan.Columns.Name.AI_Lan);

                dbCmd = m_db.GetCommand(sql);

                AddCommand(CmdListName.selLastID.ToString(), dbCmd);
            }

            return dbCmd;
        }
        /// <summary>
        /// The member names, through ToString(), are the cache keys used with GetCommand and
        /// AddCommand.
        /// </summary>
        protected enum CmdListName : int
        {
            selAILan = 0,
            selAIDoc = 1,
            selLastID = 2
        }
        #endregion

    }
}
