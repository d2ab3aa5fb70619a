/*
 * Maps the TBL_StkAgr table, whose rows are tied to a TBL_Art row through AI_Art, and adds lookups
 * by AI_Agr, AI_Art, NrSerie, Lote and DtVal. The nested Columns class holds the column, index,
 * primary key and foreign key definitions passed to the base table. Each lookup fetches a cached,
 * parameterised command by name, binds one value and hands the command to the base GetRecord or
 * GetRecordSet. BuildRecordSetQry turns the key range stored by SetKeyID or SetKeyArt into the
 * WHERE clause. A successful Insert, Update or Delete is followed by rereading and updating the
 * linked Art row through m_HndArt, and a failure there is copied into this table's status.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Text;

namespace RALTAREL.Table
{
    public class ArtAgr : SQLiteTableBase
    {
        /// <summary>
        /// Column count exposed at table level; it equals the six members of Columns.Number.
        /// </summary>
        public const int MAX_COLUMNS = ArtAgr.Columns.MAX_COLUMN;
        /// <summary>
        /// Length limits for the text columns; the two maximums set the NVARCHAR sizes in the
        /// column definitions below.
        /// </summary>
        public const Int16 MAXLEN_NRSERIE = 25;
        public const Int16 MINLEN_NRSERIE = 8;
        public const Int16 MAXLEN_LOTE = 25;
        /// <summary>
        /// Table name used in every generated SQL statement and in the index definition built by
        /// Columns.
        /// </summary>
        public const string NAME = "TBL_StkAgr";

        /// <summary>
        /// Handler for the Art table, created once per instance and reused by UpdateArtigo to
        /// reload and save the linked Art row.
        /// </summary>
        protected Art m_HndArt;
     
        public ArtAgr(RALTAREL.DB.IDatabase db)
            : base(NAME, db, new ArtAgr.Columns())
        {
            m_HndArt = new Art(m_db);
        }

        // -------------------------------------------------------------------
        // METODOS PRIVADOS
        // -------------------------------------------------------------------
        protected enum CmdListName
        {
            /// <summary>
            /// Names of the cached select commands. The ToString of each member is the key passed
            /// to GetCommand and AddCommand, so each name must stay unique.
            /// </summary>
            selAIAgr = 0,
            selAIArt = 1,
            selNrSerie = 2,
            selLote = 3,
            selDtVal = 4,
        }

        public enum Version : short
        {
            /// <summary>
            /// Only one schema version is defined.
            /// </summary>
            Last = 0,
        }

        public class Columns : ColumColletion
        {
            /// <summary>
            /// Must equal the number of Number members, since each member indexes one slot of
            /// m_columns.
            /// </summary>
            public const int MAX_COLUMN = 6;

            public enum Number
            {
                /// <summary>
                /// These values are the positions in m_columns and the indices given to
                /// GetDbParameter, so they must run from 0 to MAX_COLUMN - 1 without gaps.
                /// </summary>
                AI_Agr = 0,
                AI_Art = 1,
                NrSerie = 2,
                Lote = 3,
                DtVal = 4,
                Qtd = 5,
            }
            public struct Name
            {
                /// <summary>
                /// SQL column names; they appear in brackets in every generated statement.
                /// </summary>
                public const string AI_Agr = "AI_Agr";
                public const string AI_Art = "AI_Art";
                public const string NrSerie = "NrSerie";
                public const string Lote = "Lote";
                public const string DtVal = "DtVal";
                public const string Qtd= "Qtd";
            }
            public struct Param
            {
                /// <summary>
                /// Parameter names for the columns. The select commands below take their parameter
                /// names from GetDbParameter, not from these constants.
                /// </summary>
                public const string AI_Agr = "@AI_Agr";
                public const string AI_Art = "@AI_Art";
                public const string NrSerie = "@NrSerie";
                public const string Lote = "@Lote";
                public const string DtVal = "@DtVal";
                public const string Qtd = "@Qtd";
            }
            public enum KeyEnum
            {
                /// <summary>
                /// Key selectors are cast to int for SetKey and cast back in BuildRecordSetQry, so
                /// reordering them changes which key a stored int means. Only PK_AIAgr and
                /// IX_AI_Art have a case in BuildRecordSetQry.
                /// </summary>
                PK_AIAgr,
                IX_AI_Art,
                NrSerie,
                Lote,
                DtVal,
            }

            public Columns() : base(ArtAgr.NAME, MAX_COLUMN)
            {
                // AI_Agr is the primary key column: a BIGINT, not null, defaulting to 0.
                m_columns[(int)Columns.Number.AI_Agr] = new Column(Columns.Name.AI_Agr,
                    Columns.Number.AI_Agr,
                      "[" + Columns.Name.AI_Agr + "] BIGINT "
                    + "PRIMARY KEY "
                    + "NOT NULL "
                    + "DEFAULT (0)"
                );

                // AI_Art is required and is the column that both the foreign key and the IX_AI_Art
                // index are built on.
                m_columns[(int)Columns.Number.AI_Art] = new Column(Columns.Name.AI_Art,
                    Columns.Number.AI_Art,
                      "[" + Columns.Name.AI_Art + "] BIGINT "
                    + "NOT NULL "
                    + "DEFAULT (0)"
                );

                // NrSerie and Lote are the only columns without NOT NULL. They are sized by
                // MAXLEN_NRSERIE and MAXLEN_LOTE, 25 characters each.
                m_columns[(int)Columns.Number.NrSerie] = new Column(Columns.Name.NrSerie,
                        Columns.Number.NrSerie,
                          "[" + Columns.Name.NrSerie + "] NVARCHAR(" + ArtAgr.MAXLEN_NRSERIE.ToString() + ")"                    
                    );

                m_columns[(int)Columns.Number.Lote] = new Column(Columns.Name.Lote,
                        Columns.Number.Lote,
                          "[" + Columns.Name.Lote + "] NVARCHAR(" + ArtAgr.MAXLEN_LOTE.ToString() + ")"
                );

                // DtVal is stored as a BIGINT, so GetRecSet_ByDtVal compares whole numbers
                // exactly.
                m_columns[(int)Columns.Number.DtVal] = new Column(Columns.Name.DtVal,
                        Columns.Number.DtVal,
                        "[" + Columns.Name.DtVal + "] BIGINT "
                        + "NOT NULL "
                        + "DEFAULT (0)"                    
                );

                // Qtd is a REAL that is not null and defaults to 0.
                m_columns[(int)Columns.Number.Qtd] = new Column(Columns.Name.Qtd,
                        Columns.Number.Qtd,
                          "[" + Columns.Name.Qtd + "] REAL "
                        + "NOT NULL "
                        + "DEFAULT (0)"                   
                );

                // Builds the create statement for an ascending index on AI_Art, named from
                // KeyEnum.IX_AI_Art. This is the column used by SetKeyArt and GetRecSet_ByAIArt.
                string sIX_AI_Art = TableBase.GetStmtCreateIndex(
                        Columns.KeyEnum.IX_AI_Art.ToString(),
                        NAME,
                        false,
                        true,
                        ColumnSortModeEnum.ASC,
                        Columns.Name.AI_Art).ToString();

                // The AI_Art index is the only index definition for this table.
                m_indexes = new TableIndexDefinition(
                    new string[] { sIX_AI_Art }
                );

                // ---------------------------------------------------------
                // PRIMARY KEY
                // ---------------------------------------------------------
                m_pKey = new PrimaryKey("PK_TBL_StkAgr", base[(int)Columns.Number.AI_Agr]);

                // ---------------------------------------------------------
                // CONSTRAINT DEFINITION
                // ---------------------------------------------------------
                string sCT_FK_AI_Art = TableBase.GetStmtCreateFK(
                    true,
                    "FK_AI_Art",
                    "TBL_Art",
                OnDeleteOnUpdateEnum.Cascade,
                OnDeleteOnUpdateEnum.Cascade,
                Columns.Name.AI_Art).ToString();

                // The sole table constraint is foreign key FK_AI_Art from AI_Art to TBL_Art, built
                // with Cascade for both delete and update. Under SQL cascade rules, removing or
                // rekeying the referenced row carries through to these rows.
                m_table_constraints = new TableConstraintDefinition(
                       new string[] { sCT_FK_AI_Art }
                );
            }   // Columns()
        } // END struct Columns

        /// <summary>
        /// Current record typed as ArtAgrRec. The getter yields null when m_record is empty or
        /// holds another record type.
        /// </summary>
        public ArtAgrRec RecordLocal
        {
            get { return m_record as ArtAgrRec; }
            set { m_record = value; }
        }

        /// <summary>
        /// Returns a negative id for a locally created row. When the smallest AI_Agr is zero or
        /// negative, the result is one below it; otherwise it is -1. Example: a smallest value of
        /// -3 gives -4, 0 gives -1, and 12 gives -1.
        /// </summary>
        public long NextLocalID()
        {
            
            string sSql = string.Format("SELECT MIN([{1}]) M FROM [{0}];", NAME, Columns.Name.AI_Agr);
            long iLastLocalID = m_db.ExecScalar<long>(sSql);

            if (iLastLocalID <= 0)
            {
                return --iLastLocalID;
            } else
            {
                return -1;
            }
        }

        /// <summary>
        /// Stores an inclusive AI_Agr range for BuildRecordSetQry; the bounds may be given in
        /// either order.
        /// </summary>
        public void SetKeyID(long aiagrB, long aiagrE)
        {
            object[] KeyValBeg = { aiagrB };
            object[] KeyValEnd = { aiagrE };
            SetKey((int)Columns.KeyEnum.PK_AIAgr, KeyValBeg, KeyValEnd);
        }

        /// <summary>
        /// Same as SetKeyID but for AI_Art; equal bounds select the rows of a single article id.
        /// </summary>
        public void SetKeyArt(long aiartB, long aiartE)
        {
            object[] KeyValBeg = { aiartB };
            object[] KeyValEnd = { aiartE };
            SetKey((int)Columns.KeyEnum.IX_AI_Art, KeyValBeg, KeyValEnd);
        }

        /// <summary>
        /// Traz o registo do Artigo.
        /// </summary>
        /// <param name="aiagr"></param>
        /// <returns>null caso o registo não exista</returns>
        public ArtAgrRec GetRec_ByID(long aiagr)
        {
            // Reuses the cached selAIAgr command with the id bound. The as cast also yields null
            // if the base returns a record of another type.
            return GetRecord(GetCmdSelectAIAgr(aiagr)) as ArtAgrRec;
        }

        /// <summary>
        /// Each record set lookup binds one value to its own cached command and matches that column
        /// by equality.
        /// </summary>
        public RecordSet GetRecSet_ByAIArt(long aiart)
        {
            return GetRecordSet(GetCmdSelectAIArt(aiart));
        }

        public RecordSet GetRecSet_ByDtVal(long dtval)
        {
            return GetRecordSet(GetCmdSelectDtVal(dtval));
        }

        public RecordSet GetRecSet_ByNrSerie(string nrserie)
        {
            return GetRecordSet(GetCmdSelectNrSerie(nrserie));
        }

        public RecordSet GetRecSet_ByLote(string lote)
        {
            return GetRecordSet(GetCmdSelectLote(lote));
        }

        /// <summary>
        /// Builds an empty ArtAgrRec over this table's column definitions.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new ArtAgrRec(m_columns);
        }

        /// <summary>
        /// Asserts that a current record with a nonzero AI_Art exists, inserts it, then rewrites
        /// the linked Art row. The &amp;&amp; skips the Art update when the insert fails, so the
        /// result is true only if both steps succeed.
        /// </summary>
        public override bool Insert()
        {
            Trace.Assert(this.RecordLocal != null && this.RecordLocal.AI_Art != 0,
                "ArtAgr.Insert: record can not be null.");

            return base.Insert() && UpdateArtigo(RecordLocal.AI_Art);
        }

        /// <summary>
        /// Loads the Art row with id aiart into m_HndArt and saves it back. On failure, it sets
        /// EXCEPTION status and copies the Art handler's last message, so the cause is kept in this
        /// table's status message.
        /// </summary>
        private bool UpdateArtigo(long aiart)
        {
            m_HndArt.RecordLocal = m_HndArt.GetRec(aiart);
            bool ok = m_HndArt.Update();
            if (!ok)
            {
                m_status = (int)TableBase.TableStatus.EXCEPTION;
                m_statusMessage = m_HndArt.GetLastStatusMessage();
            }
            return ok;
        }

        /// <summary>
        /// Same order as Insert: the base update runs first, and the Art row is touched only after
        /// it succeeds.
        /// </summary>
        public override bool Update()
        {
            Trace.Assert(this.RecordLocal != null && this.RecordLocal.AI_Art != 0,
                "ArtAgr.Update: record can not be null.");

            return base.Update() && UpdateArtigo(RecordLocal.AI_Art);            
        }

        /// <summary>
        /// AI_Art is captured into iID before the base delete, and that captured value drives the
        /// Art update afterwards.
        /// </summary>
        public override bool Delete(int mode)
        {
            long iID = RecordLocal.AI_Art;

            Trace.Assert(this.RecordLocal != null && iID != 0,
                "ArtAgr.Delete: record can not be null.");

            return base.Delete(mode) && UpdateArtigo(iID);
        }

        // -------------------------------------------------------------------
        // METODOS PROTEGIDOS
        // -------------------------------------------------------------------
        protected override StringBuilder BuildRecordSetQry()
        {
            // Builds SELECT ... WHERE from the key chosen by SetKeyID or SetKeyArt. Equal bounds
            // give an equality test; otherwise the clause is an inclusive BETWEEN, with reversed
            // bounds swapped first.
            StringBuilder sb = new StringBuilder();

            // SELECT
            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            // BETWEEN
            ArtAgr.Columns.KeyEnum iPK = (ArtAgr.Columns.KeyEnum)m_keyEnum;
            long iMin, iMax;
            long iTmp;
                      
            switch (iPK)
            {
                // Example: SetKeyID(-2, -9) stores -2 and -9, which are swapped to give [AI_Agr]
                // BETWEEN -9 AND -2.
                case ArtAgr.Columns.KeyEnum.PK_AIAgr:
                    iMin = Convert.ToInt64(m_keyValBeg[0]);
                    iMax = Convert.ToInt64(m_keyValEnd[0]);
                    iTmp = 0;
                    if (iMin == iMax)
                    {
                        sb.AppendFormat(" [{0}]={1}", Columns.Name.AI_Agr, iMin);
                    }
                    else
                    {
                        if (iMin > iMax)
                        {
                            iTmp = iMax;
                            iMax = iMin;
                            iMin = iTmp;
                        }
                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Agr, iMin, iMax);
                    }
                    break;

                // Example: SetKeyArt(5, 5) gives [AI_Art]=5, the single-article form that
                // CArtigoAgr sets up.
                case ArtAgr.Columns.KeyEnum.IX_AI_Art:
                    iMin = Convert.ToInt64(m_keyValBeg[0]);
                    iMax = Convert.ToInt64(m_keyValEnd[0]);
                    iTmp = 0;
                    if (iMin == iMax)
                    {
                        sb.AppendFormat(" [{0}]={1}", Columns.Name.AI_Art, iMin);
                    }
                    else
                    {
                        if (iMin > iMax)
                        {
                            iTmp = iMax;
                            iMax = iMin;
                            iMin = iTmp;
                        }
                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Art, iMin, iMax);
                    }
                    break;
            }

            sb.Append(";");

            return sb;
        }

        /// <summary>
        /// Looks up the selAIAgr command in the cache, creating and registering it on first use,
        /// then binds the id to its only parameter. The same command object is returned on every
        /// call, so a later call overwrites the value it holds.
        /// </summary>
        protected DbCommand GetCmdSelectAIAgr(long aiagr)
        {
            DbCommand cmd = GetCommand(CmdListName.selAIAgr.ToString());

            if (cmd == null)
            {
                DbParameter p_agr = GetDbParameter((int)Columns.Number.AI_Agr);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.AI_Agr, p_agr.ParameterName),
                    p_agr);
                AddCommand(CmdListName.selAIAgr.ToString(), cmd);
            }

            cmd.Parameters[0].Value = aiagr;

            return cmd;
        }

        /// <summary>
        /// Same caching pattern for AI_Art, with the parameter taken from GetDbParameter for the
        /// AI_Art column.
        /// </summary>
        protected DbCommand GetCmdSelectAIArt(long aiart)
        {
            DbCommand cmd = GetCommand(CmdListName.selAIArt.ToString());

            if (cmd == null)
            {
                DbParameter p_machid = GetDbParameter((int)Columns.Number.AI_Art);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.AI_Art, p_machid.ParameterName),
                    p_machid);
                AddCommand(CmdListName.selAIArt.ToString(), cmd);
            }

            cmd.Parameters[0].Value = aiart;

            return cmd;
        }

        /// <summary>
        /// Same pattern for DtVal, matching the stored BIGINT exactly.
        /// </summary>
        protected DbCommand GetCmdSelectDtVal(long dtval)
        {
            DbCommand cmd = GetCommand(CmdListName.selDtVal.ToString());

            if (cmd == null)
            {
                DbParameter p = GetDbParameter((int)Columns.Number.DtVal);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.DtVal, p.ParameterName),
                    p);
                AddCommand(CmdListName.selDtVal.ToString(), cmd);
            }

            cmd.Parameters[0].Value = dtval;

            return cmd;
        }

        /// <summary>
        /// Same pattern for NrSerie; the match is plain equality, with no LIKE or trimming.
        /// </summary>
        protected DbCommand GetCmdSelectNrSerie(string nrserie)
        {
            DbCommand cmd = GetCommand(CmdListName.selNrSerie.ToString());

            if (cmd == null)
            {
                DbParameter p = GetDbParameter((int)Columns.Number.NrSerie);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.NrSerie, p.ParameterName),
                    p);
                AddCommand(CmdListName.selNrSerie.ToString(), cmd);
            }

            cmd.Parameters[0].Value = nrserie;

            return cmd;
        }

        /// <summary>
        /// Same pattern for Lote, again with an exact equality match.
        /// </summary>
        protected DbCommand GetCmdSelectLote(string lote)
        {
            DbCommand cmd = GetCommand(CmdListName.selLote.ToString());

            if (cmd == null)
            {
                DbParameter p = GetDbParameter((int)Columns.Number.Lote);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.Lote, p.ParameterName),
                    p);
                AddCommand(CmdListName.selLote.ToString(), cmd);
            }

            cmd.Parameters[0].Value = lote;

            return cmd;
        }
    } // END class ArtAgr
}
