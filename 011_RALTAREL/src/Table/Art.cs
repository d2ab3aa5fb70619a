using System;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using RALTAREL.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    /// <summary>
    /// 
    /// </summary>
    public class Art : SQLiteTableBase
    {

        #region Columns
        /// <summary>
        /// 
        /// </summary>
        public class Columns : ColumColletion
        {
            #region Constructors

            /// <summary>
            /// 
            /// </summary>
            public Columns() : base(NAME, MAX_COLUMNS)
            {
                // AI_Art defaults to 0, while ids of articles created on the device are negative
                // and come from NextLocalID.
                m_columns[(int)Number.AI_Art] = new Column(Name.AI_Art, (int)Number.AI_Art, string.Format("[{0}] BIGINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.AI_Art));
                // The code length here must match MAXLEN_CODART, which is also used wherever codes
                // are checked for length.
                m_columns[(int)Number.CodArt] = new Column(Name.CodArt, (int)Number.CodArt, string.Format("[{0}] NVARCHAR({1}) NOT NULL", Name.CodArt, MAXLEN_CODART));
                m_columns[(int)Number.Design] = new Column(Name.Design, (int)Number.Design, string.Format("[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));
                m_columns[(int)Number.Flags] = new Column(Name.Flags, (int)Number.Flags, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Flags));
                m_columns[(int)Number.Preco] = new Column(Name.Preco, (int)Number.Preco, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Preco));
                m_columns[(int)Number.Qtd] = new Column(Name.Qtd, (int)Number.Qtd, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Qtd));
                m_columns[(int)Number.QtdA] = new Column(Name.QtdA, (int)Number.QtdA, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdA));
                m_columns[(int)Number.TxIVA] = new Column(Name.TxIVA, (int)Number.TxIVA, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TxIVA));
                m_columns[(int)Number.TpArt] = new Column(Name.TpArt, (int)Number.TpArt, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TpArt));
                m_columns[(int)Number.TabCpAdicArt] = new Column(Name.TabCpAdicArt, (int)Number.TabCpAdicArt, string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.TabCpAdicArt));
                m_columns[(int)Number.TabCpAdicAgr] = new Column(Name.TabCpAdicAgr, (int)Number.TabCpAdicAgr, string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.TabCpAdicAgr));
                
                // IX_CodArt
                var createStmtIXCodArt = GetStmtCreateIndex(KeyEnum.IX_CodArt.ToString(), NAME, true, true, ColumnSortModeEnum.NONE, string.Format("[{0}]", Name.CodArt));

                // Only the unique index on CodArt is declared, so inserting two articles with the
                // same code fails.
                m_indexes = new TableIndexDefinition(new[] { createStmtIXCodArt.ToString() });

                // The primary key covers AI_Art alone, matching KeyEnum.PK_AIArt used by SetKeyID.
                m_pKey = new PrimaryKey("PK_TBL_Art", new[] { m_columns[(int)Number.AI_Art] });
            }
            #endregion //Constructors

            #region Enumerations
            /// <summary>
            /// Key names.
            /// </summary>
            public enum KeyEnum { PK_AIArt = 0, IX_CodArt = 1 }
            /// <summary>
            /// Bits of Flags read by ArtRec, numbered as in Art.StkFlags.
            /// </summary>
            public enum FlagsEnum : short
            {
                CtrlNrSerie = StkFlags.CtrlNSeri,
                CtrlLotesDtVal = StkFlags.CtrlLotes,
                CtrlDtVal = StkFlags.CtrlDtVal,
                CtrlQtdA = StkFlags.CtrlQtAlt,
                ApresentacaoComDescontoEmValor = StkFlags.TpDscnt,
                Suspenso = StkFlags.Suspenso
            }
            /// <summary>
            /// Main control kinds of the low four bits of Flags, as in Art.StkFlagsMainCtrl;
            /// Rotatividade and Usalvel have no bit of their own there, so they name bit 0.
            /// </summary>
            public enum FlagsMainCtrlEnum : byte
            {
                NoCtrl = StkFlagsMainCtrl.None,
                NrSerie = StkFlagsMainCtrl.NrSerie,
                Lote = StkFlagsMainCtrl.Lote,
                DtLoteDtValidade = StkFlagsMainCtrl.DtVal,
                Rotatividade = 0,
                Usalvel = 0
            }

            /// <summary>
            /// Colunms ordinal number.
            /// </summary>
            public enum Number
            {
                /// <summary>
                /// 
                /// </summary>
                AI_Art = 0,
                /// <summary>
                /// 
                /// </summary>
                CodArt = 1,
                /// <summary>
                /// 
                /// </summary>
                Design = 2,
                /// <summary>
                /// 
                /// </summary>
                Flags = 3,
                /// <summary>
                /// 
                /// </summary>
                Preco = 4,
                /// <summary>
                /// 
                /// </summary>
                Qtd = 5,
                /// <summary>
                /// 
                /// </summary>
                QtdA = 6,
                /// <summary>
                /// 
                /// </summary>
                TxIVA = 7,
                /// <summary>
                /// 
                /// </summary>
                TpArt = 8,
                /// <summary>
                /// tabela de desconto artigo
                /// </summary>
                TabCpAdicArt = 9,
                /// <summary>
                /// tabela de desconto artigo de um acordo
                /// </summary>
                TabCpAdicAgr = 10
            }

            /// <summary>
            /// Table field names
            /// </summary>
            public struct Name
            {
                /// <summary>
                /// 
                /// </summary>
                public const string AI_Art = "AI_Art";
                /// <summary>
                /// 
                /// </summary>
                public const string CodArt = "CodArt";
                /// <summary>
                /// 
                /// </summary>
                public const string Design = "Design";
                /// <summary>
                /// 
                /// </summary>
                public const string Flags = "Flags";
                /// <summary>
                /// 
                /// </summary>
                public const string Preco = "Preco";
                /// <summary>
                /// 
                /// </summary>
                public const string Qtd = "Qtd";                
                /// <summary>
                /// 
                /// </summary>
                public const string QtdA = "QtdA";
                /// <summary>
                /// 
                /// </summary>
                public const string TxIVA = "TxIVA";
                /// <summary>
                /// 
                /// </summary>
                public const string TpArt = "TpArt";
                /// <summary>
                /// tabela de desconto do artigo
                /// </summary>
                public const string TabCpAdicArt = "TabCpAdicArt";
                /// <summary>
                /// tabela de desconto do artigo de um acordo 
                /// </summary>
                public const string TabCpAdicAgr = "TabCpAdicAgr";
            }

            /// <summary>
            /// Command parameter field names
            /// </summary>
            public struct Param
            {
                /// <summary>
                /// 
                /// </summary>
                public const string AI_Art = "@AI_Art";
                /// <summary>
                /// 
                /// </summary>
                public const string CodArt = "@CodArt";
                /// <summary>
                /// 
                /// </summary>
                public const string Design = "@Design";
                /// <summary>
                /// 
                /// </summary>
                public const string Flags = "@Flags";
                /// <summary>
                /// 
                /// </summary>
                public const string Preco = "@Preco";
                /// <summary>
                /// 
                /// </summary>
                public const string Qtd = "@Qtd";
                /// <summary>
                /// 
                /// </summary>
                public const string QtdA = "@QtdA";
                /// <summary>
                /// 
                /// </summary>
                public const string TxIVA = "@TxIVA";
                /// <summary>
                /// 
                /// </summary>
                public const string TpArt = "@TpArt";
                /// <summary>
                /// tabela de desconto do artigo
                /// </summary>
                public const string TabCpAdicArt = "@TabCpAdicArt";
                /// <summary>
                /// tabela de desconto do artigo de um acordo
                /// </summary>
                public const string TabCpAdicAgr = "@TabCpAdicAgr";
            }
            #endregion //Enumerations
        }
        #endregion //Columns

        #region Enumerations
        /// <summary>
        /// Flags para o artigos
        /// </summary>
        public enum StkFlags : short
        {
            /// <summary>
            /// flag CtrlNSeri in C#
            /// </summary>
            CtrlNSeri = 4,
            /// <summary>
            /// flag CtrlLotes in C#
            /// </summary>
            CtrlLotes = 5,
            /// <summary>
            /// flag CtrlDtVal in C#
            /// </summary>
            CtrlDtVal = 6,
            /// <summary>
            /// flag CtrlQtAlt in C#
            /// </summary>
            CtrlQtAlt = 7,
            /// <summary>
            /// flag TpDscnt in C#
            /// </summary>
            TpDscnt = 8,
            /// <summary>
            /// flag Suspenso in C#
            /// </summary>
            Suspenso = 9,
            /// <summary>
            /// flag STKReserva06 in C#
            /// </summary>
            STKReserva06 = 10,
            /// <summary>
            /// flag STKReserva07 in C#
            /// </summary>
            STKReserva07 = 11,
            /// <summary>
            /// flag STKReserva08 in C#
            /// </summary>
            STKReserva08 = 12,
            /// <summary>
            /// flag STKReserva09 in C#
            /// </summary>
            STKReserva09 = 13,
            /// <summary>
            /// flag STKReserva10 in C#
            /// </summary>
            STKReserva10 = 14,
            /// <summary>
            /// flag STKReserva11 in C#
            /// </summary>
            STKReserva11 = 15,
            /// <summary>
            /// flag STKReserva12 in C#
            /// </summary>
            STKReserva12 = 16,
            /// <summary>
            /// flag STKReserva13 in C#
            /// </summary>
            STKReserva13 = 17,
            /// <summary>
            /// flag STKReserva14 in C#
            /// </summary>
            STKReserva14 = 18,
            /// <summary>
            /// flag STKReserva15 in C#
            /// </summary>
            STKReserva15 = 19
        }

        /// <summary>
        /// Helper enum 
        /// </summary>
        public enum StkFlagsMainCtrl : byte
        {
            
            /// <summary>
            /// 
            /// </summary>
            None = 0,
            /// <summary>
            /// 
            /// </summary>
            NrSerie = 1,
            /// <summary>
            /// 
            /// </summary>
            Lote = 2,
            /// <summary>
            /// 
            /// </summary>
            DtVal = 3
        }

        /// <summary>
        /// 
        /// </summary>
        protected enum CmdListName {selAIArt = 0, selCodArt, countQtdAgr};

        /// <summary>
        /// 
        /// </summary>
        public enum Version : short { Last = 0 }

        /// <summary>
        /// Art class error codes
        /// </summary>
        public enum ArtStatus
        {
            /// <summary>
            /// 
            /// </summary>
            [EnumDescription("Erro desconhecido.", LCID = 2070)]
            EXCEPTION = -10000,
            /// <summary>
            /// 
            /// </summary>
            [EnumDescription("O artigo está a ser usado em documentos.")]
            ESTA_EM_USO_NO_LANCAMENTO = -9999,
            /// <summary>
            /// 
            /// </summary>
            [EnumDescription("OK")]
            OK = 0
        }
        #endregion //Enumerations

        #region Properties

        #region public
        /// <summary>
        /// 
        /// </summary>
        public ArtRec RecordLocal
        {
            // The shared record field is exposed typed; it is null when the record held is not an
            // ArtRec.
            get { return m_record as ArtRec; }
            set { m_record = value; }
        }
        #endregion //public
        #endregion //Properties

        #region Constructors
        /// <summary>
        /// 
        /// </summary>
        /// <param name="db"></param>
        public Art(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }
        #endregion //Constructors

        #region Methods

        #region public
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public long NextLocalID()
        {
            var qry = string.Format("SELECT MIN([{1}]) M FROM [{0}];", NAME, Columns.Name.AI_Art);
            // An empty table gives MIN as NULL; what ExecScalar returns then decides which branch
            // runs, and a zero result lands in the decrement branch and also gives -1.
            var id = m_db.ExecScalar<long>(qry);

            //id of local artigos starts at -1
            if (id <= 0)
            {
                // MIN over the ids is zero or negative once any article has an id at or below
                // zero, so decrementing yields the next free negative id. Example: MIN = -3 gives
                // -4; MIN = 0 gives -1.
                return --id; 
            }

            // A positive MIN means no id at or below zero exists yet, so local numbering starts at
            // -1 and stays clear of the positive ids.
            return -1;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiart"></param>
        /// <returns></returns>
        public bool HasUniLogistica(long aiart)
        {
            var qry = string.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{1}]={2};", "TBL_UnL", Columns.Name.AI_Art, aiart);
            var id = m_db.ExecScalar<long>(qry);

            // A zero result counts as absent, so a unit row whose AI_Art is zero could not be told
            // apart from no row.
            return id != 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiart"></param>
        /// <returns></returns>
        public bool HasAgr(long aiart)
        {
            var qry = string.Format("SELECT TOP(1) [{1}] FROM [{0}] WHERE [{1}]={2};", "TBL_StkAgr", Columns.Name.AI_Art, aiart);
            var id = m_db.ExecScalar<long>(qry);

            // Same rule as the unit check: zero means no agreement row for the article.
            return id != 0;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiart"></param>
        /// <returns></returns>
        public long IsBeingUsedInDoc(long aiart)
        {
            // Returns the AI_Doc of one document line that uses the article, or zero when none
            // does.
            var qry = string.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};", "TBL_DocLan", "AI_Doc", Columns.Name.AI_Art, aiart);
            return m_db.ExecScalar<long>(qry);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiart"></param>
        /// <returns></returns>
        public bool IsBeingUsed(long aiart)
        {
            // True when some document line refers to the article, as long as that line's AI_Doc is
            // not zero.
            return IsBeingUsedInDoc(aiart) != 0;
        }

        /// <summary>
        /// Devolve um registo de artigo com o ai_art igual a aiart
        /// </summary>
        /// <param name="aiart">Ai_Art do artigo</param>
        /// <returns>Retorna um registo artigo ou null</returns>
        public ArtRec GetRec(Int64 aiart)
        {
            // Null is returned when no row matches, since the cast of a missing record gives null.
            var rec = GetRecord(GetCmdSelectAIArt(aiart));
            return rec as ArtRec;
        }

        /// <summary>
        /// Devolve um registo de artigo com o codigo do artigo igual a codart
        /// </summary>
        /// <param name="codart">Codigo do artigo</param>
        /// <returns>Retorna um registo artigo ou null</returns>
        public ArtRec GetRec(String codart)
        {
            var rec = GetRecord(GetCmdSelectCodArt(codart));
            return rec as ArtRec;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiartB"></param>
        /// <param name="aiartE"></param>
        public void SetKeyID(long aiartB, long aiartE)
        {
            object[] keyValBeg = { aiartB };
            object[] keyValEnd = { aiartE };

            // The same id for both bounds selects one article; different ids select an inclusive
            // range in either order.
            SetKey((int)Columns.KeyEnum.PK_AIArt, keyValBeg, keyValEnd);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="codB"></param>
        /// <param name="codE"></param>
        public void SetKeyCodArt(string codB, string codE)
        {
            object[] keyValBeg = { codB };
            object[] keyValEnd = { codE };

            // Codes are compared as strings, so the range follows text order and not numeric
            // order. Example: "10" sorts before "9".
            SetKey((int)Columns.KeyEnum.IX_CodArt, keyValBeg, keyValEnd);
        }

        /// <summary>
        /// calcula a quantidade total do artigo no acordo
        /// </summary>
        /// <param name="aiart">ai_art do artigo</param>
        /// <returns>quantidade do artigo</returns>
        public double CalcTotalQtdAgr(long aiart)
        {
            // Stays 0 when the reader returns no row or a NULL sum.
            double qtd = 0;

            var cmd = GetCmdSelectCountQtdAgr(aiart);
            using (var dr = m_db.ExecReader(cmd))
            {
                // SUM over no matching rows returns one row holding NULL, so the null check keeps
                // the result at 0 instead of failing in GetDouble.
                if (dr.Read() && !dr.IsDBNull(0))
                {
                    qtd = dr.GetDouble(0);
                }
            }

            return qtd;
        }
        #endregion //public

        #region protected
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override IRecord CreateRecord()
        {
            // Records are built over this table's column set, so their fields follow the Number
            // ordinals.
            return new ArtRec(m_columns);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override bool Delete(int mode)
        {
            // Delete reads RecordLocal, so a record must be loaded first; an id of zero would make
            // the usage check meaningless.
            System.Diagnostics.Trace.Assert(RecordLocal != null && RecordLocal.AI_Art != 0, "Art.Delete: record can no t be null and must have a valid AI_Art.");

            // A delete is refused while any document line still refers to the article, which keeps
            // those lines from pointing at a missing article.
            var ret = IsBeingUsedInDoc(RecordLocal.AI_Art);
            if (ret != 0)
            {
                // The status code lets GetStatusMessage return the matching description to the
                // caller after false is returned.
                m_status = (int) ArtStatus.ESTA_EM_USO_NO_LANCAMENTO;
                return false;
            }
            // Only reached when no document line uses the article; the actual delete is left to
            // the base table.
            return base.Delete(mode);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool Update()
        {
            //nao foi preciso converter para o utilizador local porque a tabela artigo nao usa user nem utilizador
            if (RecordLocal.HasCtrlAgr())
            {
                // For an article with HasCtrlAgr the stored quantity is replaced before saving, so
                // any Qtd set by the caller is overwritten by the computed total.
                RecordLocal.Qtd = CalcTotalQtdAgr(RecordLocal.AI_Art);
            }
            
            // The base update runs after Qtd is recalculated, so the written row carries the
            // computed quantity.
            return base.Update();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override StringBuilder BuildRecordSetQry()
        {
            var sqlQry = new StringBuilder();
            // The WHERE clause is finished by one of the key cases below; a key value outside both
            // cases leaves the query ending in WHERE.
            sqlQry.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            switch ((Columns.KeyEnum) m_keyEnum)
            {
                case Columns.KeyEnum.PK_AIArt:
                    {
                        // Key values are converted to long because SetKeyID stores them as boxed
                        // objects.
                        var keyValBeg = Convert.ToInt64(m_keyValBeg[0]);
                        var keyValEnd = Convert.ToInt64(m_keyValEnd[0]);
                        
                        var swap = 0L;

                        // Equal bounds give a plain equality test instead of a one-value range.
                        if (keyValBeg == keyValEnd)
                        {
                            sqlQry.AppendFormat(" [{0}]={1}", Columns.Name.AI_Art, keyValBeg);
                        }
                        else
                        {
                            // The bounds are put in ascending order because BETWEEN matches
                            // nothing when the lower bound is above the upper. Example:
                            // SetKeyID(10, 3) gives BETWEEN 3 AND 10.
                            if (keyValBeg > keyValEnd)
                            {
                                swap = keyValEnd;
                                keyValEnd = keyValBeg;
                                keyValBeg = swap;
                            }

                            sqlQry.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Art, keyValBeg, keyValEnd);
                        }
                        
                        break;
                    }
                case Columns.KeyEnum.IX_CodArt:
                    {
                        var keyValBeg = m_keyValBeg[0].ToString();
                        var keyValEnd = m_keyValEnd[0].ToString();
                        var swap = string.Empty;

                        if (keyValBeg == keyValEnd)
                        {
                            // Single quotes are doubled because the code is written into the SQL
                            // text as a literal rather than passed as a parameter.
                            sqlQry.AppendFormat(" [{0}]='{1}'", Columns.Name.CodArt, keyValBeg.Replace("'", "''"));
                        }
                        else
                        {
                            // String.CompareTo orders by culture, which may differ from the
                            // database collation that BETWEEN uses, so a range near that boundary
                            // can match differently than this swap expects.
                            if (keyValBeg.CompareTo(keyValEnd) > 0)
                            {
                                swap = keyValEnd;
                                keyValEnd = keyValBeg;
                                keyValBeg = swap;
                            }

                            // Both bounds are quoted and escaped the same way as the single-value
                            // case.
                            sqlQry.AppendFormat(" [{0}] BETWEEN '{1}' AND '{2}'", Columns.Name.CodArt, keyValBeg.Replace("'", "''"), keyValEnd.Replace("'", "''"));
                        }
                        
                        break;
                    }
            }
            // The statement terminator is appended after whichever condition was built.
            sqlQry.Append(";");

            return sqlQry;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public override string GetStatusMessage(int code )
        {
            //se o codigo enviado for igual a -10000 devolve a mensagem da exceção
            if (code == (int)ArtStatus.EXCEPTION)
                return m_statusMessage;

            //verifica o status recebido se for um dos eneum devolve a sua description
            var description = ((ArtStatus)code).GetDescription(m_culture.LCID);
            // Codes with no description fall through to the base table's messages.
            if (!string.IsNullOrEmpty(description))
            {
                return description;
            }

            //caso nao seja um dos enums existentes  devolve a mensagem pela tabela base
            return base.GetStatusMessage(code);
        }
        #endregion //protected

        #region private

        #region Command retriever/creator
        /// <summary>
        /// 
        /// </summary>
        /// <param name="aiart"></param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectAIArt(long aiart)
        {
            // The select is prepared once and cached by name, so repeated lookups by id do not
            // rebuild the SQL.
            DbCommand cmd = GetCommand(CmdListName.selAIArt.ToString());

            if (cmd == null)
            {
                var param = GetDbParameter((int) Columns.Number.AI_Art);

                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.AI_Art, param.ParameterName)
                    , new[] { param });

                AddCommand(CmdListName.selAIArt.ToString(), cmd);
            }

            // The cached command is reused, so the value must be set on each call.
            cmd.Parameters[0].Value = aiart;

            return cmd;
        }

        /// <summary>
        /// retorna o comando para buscar o artigo pelo seu codigo
        /// </summary>
        /// <param name="codart">codigo do artigo</param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectCodArt(string codart)
        {
            // Cached like the id lookup; CodArt is unique through IX_CodArt, so at most one row
            // matches.
            DbCommand cmd = GetCommand(CmdListName.selCodArt.ToString());

            if (cmd == null)
            {
                var param = GetDbParameter((int)Columns.Number.CodArt);

                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.CodArt, param.ParameterName)
                    , new[] { param });

                AddCommand(CmdListName.selCodArt.ToString(), cmd);
            }

            // The parameter is set on each call because the command is cached and reused.
            cmd.Parameters[0].Value = codart;

            return cmd;
        }

        /// <summary>
        /// funcao que retorna o comando que soma a quantidade do artigo
        /// </summary>
        /// <param name="aiart">Id do artigo</param>
        /// <returns></returns>
        private DbCommand GetCmdSelectCountQtdAgr(long aiart)
        {
            // The command is built once and cached under its list name; later calls only set the
            // parameter value.
            DbCommand cmd = GetCommand(CmdListName.countQtdAgr.ToString());

            if (cmd == null)
            {
                //get param and parse ai_art do artigo to be use in SELECT on cmd
                var param = m_db.CreateParameter("@p");

                // The sum is taken over the article's agreement rows, filtered by AI_Art.
                cmd = m_db.GetCommand(
                    string.Format("SELECT SUM([{2}]) Qtd FROM [{0}] WHERE [{1}]=@p;", "TBL_StkAgr", Columns.Name.AI_Art, Columns.Name.Qtd),
                    new[] { param });

                AddCommand(CmdListName.countQtdAgr.ToString(), cmd);
            }

            // The command is cached and shared, so its single parameter is reset on every call
            // before it is run.
            cmd.Parameters[0].Value = aiart;
            
            return cmd;
        }
        #endregion //Command retriever/creator
        #endregion //private
        #endregion //Methods

        #region constants
        /// <summary>
        /// 
        /// </summary>
        public const int MAX_COLUMNS = 11;
        /// <summary>
        /// 
        /// </summary>
        public const short MAXLEN_DESIGN = 64;
        /// <summary>
        /// 
        /// </summary>
        public const short MAXLEN_CODART = 18;
        /// <summary>
        /// Table name constant
        /// </summary>
        public const string NAME = "TBL_Art";
        #endregion //constants
    }
}
