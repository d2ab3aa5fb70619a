/*
 * Reads rows of TBL_DocObs, which stores text lines of up to 1000 characters keyed by four
 * columns: Tabela, AIRec, TpLin and Linha. Columns declares the five columns and states the
 * composite primary key twice, once as a PrimaryKey object and once as a constraint statement.
 * GetRec loads one row by its full key through a cached parameterized command. SetKeyID stores
 * begin and end values for all four key parts. BuildRecordSetQry turns each part separately into
 * an equality or BETWEEN condition.
 */
using System;
using System.Text;
using System.Data.Common;
using RALTAREL.Common;
using RALTAREL.DB;


namespace RALTAREL.Table
{
    [Serializable]
    public class DocObs : SQLiteTableBase
    {
        #region Constants
        /// <summary>
        /// Sizes the column array; Number runs 0 to 4, so it is 5.
        /// </summary>
        public const int MAX_COLUMNS = 5;
        /// <summary>
        /// Used as the NVARCHAR length of the Observ column.
        /// </summary>
        public const short MAXLEN_OBS = 1000;
        public const string NAME = "TBL_DocObs";
        #endregion

        #region public structs
        public enum Version : short
        {
            Last = 0
        }
        /// <summary>
        /// Byte-backed so that a value can be cast and passed as the tplin argument, which matches
        /// the TINYINT TpLin column.
        /// </summary>
        public enum TPLinha : byte
        {
            OBS = 0,
            CDU = 1
        }
        public class Columns : ColumColletion
        {
            #region public structs
            public enum KeyEnum
            {
                PK_ID = 0
            }
            /// <summary>
            /// Besides indexing m_columns, these values are also the parameter positions in
            /// GetCmdSelectID, because the parameters are added there in this same order.
            /// </summary>
            public enum Number
            {
                Tabela = 0,
                AIRec = 1,
                TpLin = 2,
                Linha = 3,
                Observ = 4,
            }
            public struct Name
            {
                public const string Tabela = "Tabela";
                public const string AIRec = "AIRec";
                public const string TpLin = "TpLin";
                public const string Linha = "Linha";
                public const string Observ = "Observ";
            }
            public struct Param
            {
                public const string Tabela = "@Tabela";
                public const string AIRec = "@AIRec";
                public const string TpLin = "@TpLin";
                public const string Linha = "@Linha";
                public const string Observ = "@Observ";
            }
            #endregion
            #region Constructors
            public Columns()
                : base(NAME, MAX_COLUMNS)
            {
                // The four key columns are NOT NULL DEFAULT (0); only Observ, defined last, may be
                // NULL.
                m_columns[0] = new Column(Name.Tabela,
                    (int)Number.Tabela,
                    String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Tabela));

                m_columns[1] = new Column(Name.AIRec,
                    (int)Number.AIRec,
                    String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AIRec));

                m_columns[2] = new Column(Name.TpLin,
                    (int)Number.TpLin,
                    String.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.TpLin));

                m_columns[3] = new Column(Name.Linha,
                    (int)Number.Linha,
                    String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Linha));

                m_columns[4] = new Column(Name.Observ,
                    (int)Number.Observ,
                    String.Format("[{0}] NVARCHAR({1})", Name.Observ, MAXLEN_OBS));

                #region PK
                // The key column order Tabela, AIRec, TpLin, Linha is the same order used by the
                // key arrays in SetKeyID and read in BuildRecordSetQry.
                m_pKey = new PrimaryKey(
                    "PK_TBL_DocObs",
                    new IColumn[] 
                    { 
                        m_columns[(int)DocObs.Columns.Number.Tabela],
                        m_columns[(int)DocObs.Columns.Number.AIRec],
                        m_columns[(int)DocObs.Columns.Number.TpLin],
                        m_columns[(int)DocObs.Columns.Number.Linha]
                    });
                // The same primary key is also emitted as a SQL statement and kept as the only
                // table constraint.
                String pk_q = TableBase.GetStmtCreatePK(true,
                    "PK_TBL_DocObs",
                    ColumnSortModeEnum.ASC,
                    new String[] 
                    { 
                        DocObs.Columns.Name.Tabela, 
                        DocObs.Columns.Name.AIRec,
                        DocObs.Columns.Name.TpLin,
                        DocObs.Columns.Name.Linha
                    }).ToString();

                m_table_constraints = new TableConstraintDefinition(new String[] { pk_q });
                #endregion
            }
            #endregion
        }
        #endregion

        #region Constructors
        public DocObs(IDatabase db)
            : base(NAME, db, new DocObs.Columns())
        {
        }
        #endregion

        #region Public Properties
        public DocObsRec RecordLocal
        {
            get
            {
                return m_record as DocObsRec;
            }
            set
            {
                m_record = value;
            }
        }
        #endregion


        #region public methods
        /// <summary>
        /// Needs all four key parts, since the command compares each one for equality.
        /// </summary>
        public DocObsRec GetRec(short tabela, long AIRec, byte tplin, short linha)
        {
            return GetRecord(GetCmdSelectID(tabela, AIRec, tplin, linha)) as DocObsRec;
        }
        public void SetKeyID(short tabelaB, long AIRecB, byte tplinB, short linhaB,
            short tabelaE, long AIRecE, byte tplinE, short linhaE)
        {
            object[] begin = { tabelaB, AIRecB, tplinB, linhaB };
            object[] end = { tabelaE, AIRecE, tplinE, linhaE };
            SetKey((int)Columns.KeyEnum.PK_ID, begin, end);
        }
        #endregion

        #region IRecordSet Members
        public override IRecord CreateRecord()
        {
            return new DocObsRec(m_columns);
        }
        #endregion

        #region protected methods
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            switch ((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_ID:
                    short tabelaBeg, tabelaEnd;
                    long AIRecBeg, AIRecEnd;
                    byte tplinBeg, tplinEnd;
                    short linhaBeg, linhaEnd;

                    tabelaBeg = Convert.ToInt16(m_keyValBeg[0]);
                    tabelaEnd = Convert.ToInt16(m_keyValEnd[0]);
                    AIRecBeg = Convert.ToInt64(m_keyValBeg[1]);
                    AIRecEnd = Convert.ToInt64(m_keyValEnd[1]);
                    tplinBeg = Convert.ToByte(m_keyValBeg[2]);
                    tplinEnd = Convert.ToByte(m_keyValEnd[2]);
                    linhaBeg = Convert.ToInt16(m_keyValBeg[3]);
                    linhaEnd = Convert.ToInt16(m_keyValEnd[3]);

                    // One long temporary serves all the swaps; the narrowing back with
                    // Convert.ToInt16 and Convert.ToByte fits because each value came from a short
                    // or byte.
                    long tmp = 0;
                    // tabela
                    if (tabelaBeg == tabelaEnd)
                    {
                        sql.AppendFormat(" [{0}]={1}",
                            Columns.Name.Tabela, tabelaEnd);
                    }
                    else
                    {
                        // Bounds are swapped so BETWEEN always receives the lower value first.
                        if (tabelaBeg > tabelaEnd)
                        {
                            tmp = tabelaEnd;
                            tabelaEnd = tabelaBeg;
                            tabelaBeg = Convert.ToInt16(tmp);
                        }
                        sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.Tabela, tabelaBeg, tabelaEnd);
                    }

                    // AIRec
                    if (AIRecBeg == AIRecEnd)
                    {
                        // Every part after Tabela is joined with AND, since Tabela always supplies
                        // the first condition.
                        sql.AppendFormat(" AND [{0}]={1}",
                            Columns.Name.AIRec, AIRecEnd);
                    }
                    else
                    {
                        if (AIRecBeg > AIRecEnd)
                        {
                            tmp = AIRecEnd;
                            AIRecEnd = AIRecBeg;
                            AIRecBeg = tmp;
                        }
                        sql.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.AIRec, AIRecBeg, AIRecEnd);
                    }

                    // tplin
                    if (tplinBeg == tplinEnd)
                    {
                        sql.AppendFormat(" AND [{0}]={1}",
                            Columns.Name.TpLin, tplinEnd);
                    }
                    else
                    {
                        if (tplinBeg > tplinEnd)
                        {
                            tmp = tplinEnd;
                            tplinEnd = tplinBeg;
                            tplinBeg = Convert.ToByte(tmp);
                        }
                        sql.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.TpLin, tplinBeg, tplinEnd);
                    }

                    // linha
                    if (linhaBeg == linhaEnd)
                    {
                        sql.AppendFormat(" AND [{0}]={1}",
                            Columns.Name.Linha, linhaEnd);
                    }
                    else
                    {
                        if (linhaBeg > linhaEnd)
                        {
                            tmp = linhaEnd;
                            linhaEnd = linhaBeg;
                            linhaBeg = Convert.ToInt16(tmp);
                        }
                        sql.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.Linha, linhaBeg, linhaEnd);
                    }

                    break;
            }

            sql.Append(";");

            return sql;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Built once and cached under selID; later calls only rebind the four values.
        /// </summary>
        protected DbCommand GetCmdSelectID(short tabela, long AIRec, byte tplin, short linha)
        {
            DbCommand dbCmd = GetCommand(CmdListName.selID.ToString());
            // if already created, only set the parameter
            if (dbCmd == null)
            {
                DbParameter pTabela = GetDbParameter((int)DocObs.Columns.Number.Tabela);
                DbParameter pAIRec = GetDbParameter((int)DocObs.Columns.Number.AIRec);
                DbParameter pTpLin = GetDbParameter((int)DocObs.Columns.Number.TpLin);
                DbParameter pLinha = GetDbParameter((int)DocObs.Columns.Number.Linha);

                String sql = String.Format("SELECT * FROM [{0}] WHERE "
                    + "[{1}]={2} AND [{3}]={4} AND [{5}]={6} AND [{7}]={8};",
                    NAME,
                    Columns.Name.Tabela, pTabela.ParameterName,
                    Columns.Name.AIRec, pAIRec.ParameterName,
                    Columns.Name.TpLin, pTpLin.ParameterName,
                    Columns.Name.Linha, pLinha.ParameterName);

                // The parameters are added in Number order (0 to 3), which is what allows them to
                // be indexed by Number below.
                dbCmd = m_db.GetCommand(sql, pTabela, pAIRec, pTpLin, pLinha);

                AddCommand(CmdListName.selID.ToString(), dbCmd);
            }
            // set the parameter
            dbCmd.Parameters[(int)DocObs.Columns.Number.Tabela].Value = tabela;
            // Relies on AIRec being parameter 1, the same value as its Number.
            dbCmd.Parameters[(int)DocObs.Columns.Number.AIRec].Value = AIRec;
            dbCmd.Parameters[(int)DocObs.Columns.Number.TpLin].Value = tplin;
            dbCmd.Parameters[(int)DocObs.Columns.Number.Linha].Value = linha;

            return dbCmd;
        }
        /// <summary>
        /// The member name is the cache key used with GetCommand and AddCommand.
        /// </summary>
        protected enum CmdListName : int
        {
            selID = 0
        }
        #endregion
    }
}
