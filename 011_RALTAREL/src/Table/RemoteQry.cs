/*
 * Maps the TBL_RemoteQry table, five columns keyed by QryID, onto the SQLite table base class and
 * builds its key queries. A single row is fetched through a cached parameterised command. A key
 * range stored by SetKeyID is turned into literal SQL by the BuildRecordSetQry override. The
 * nested Columns class supplies the column names, their positions and the DDL for each one.
 */
using System;
using System.Data.Common;
using System.Text;

using RALTAREL.DB;

namespace RALTAREL.Table
{

    public class RemoteQry : SQLiteTableBase
    {
        #region constants
        public const string NAME = "TBL_RemoteQry";

        /// <summary>
        /// Sizes used in the NVARCHAR column definitions below; for example, Name becomes
        /// NVARCHAR(32).
        /// </summary>
        public const short MAXLEN_NOME = 32;
        public const short MAXLEN_SVC = 32;

        public const short MAXLEN_LABELS = 1000;
        public const short MAXLEN_QRY = 1000;

        /// <summary>
        /// Capacity of the column array. Number has five entries, indices 0 to 4, and the Columns
        /// constructor fills each one.
        /// </summary>
        public const int MAX_COLUMNS = 5;

        #endregion constants
        #region enums

        public enum Version : short
        {
            Last = 0    //current version
        }
        /// <summary>
        /// Its ToString name, "selID", is the cache key for the prepared select command.
        /// </summary>
        private enum CmdListName
        {
            selID = 0,
        }

        #endregion enums
        #region constructors

        public RemoteQry(IDatabase db)
            :
            base(RemoteQry.NAME, db, new RemoteQry.Columns())
        {
        }
        #endregion constructors
        #region properties

        /// <summary>
        /// Returns null when the current record is not a RemoteQryRec.
        /// </summary>
        public RemoteQryRec RecordLocal
        {
            get { return m_record as RemoteQryRec; }
            set { m_record = value; }
        }
        #endregion properties

        #region public methods
        /// <summary>
        /// Passes the same ID as both BETWEEN bounds, so since QryID is the primary key at most one
        /// row matches.
        /// </summary>
        public RemoteQryRec GetRecByID(long idaddress)
        {
            return  GetRecord(GetCmdSelectIDMorada(idaddress, idaddress)) as RemoteQryRec;
        }

        /// <summary>
        /// Stores a key range for later record-set queries. Equal idB and idE select a single row,
        /// as BuildRecordSetQry shows.
        /// </summary>
        public void SetKeyID(long idB, long idE)
        {
            object[] v1 = new object[1] { idB };
            object[] v2 = new object[1] { idE };
            SetKey((int)RemoteQry.Columns.KeyEnum.PK_ID, v1, v2);
        }
        #endregion public methods
        #region IDAOBase
        /// <summary>
        /// New records share this table's column collection.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new RemoteQryRec(m_columns);
        }
        #endregion IDAOBase
        #region virtual methods
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sqlcmd = new StringBuilder();
            // The bounds are longs from Convert.ToInt64 and go straight into the SQL text.
            // Example: SetKeyID(10, 20) gives SELECT * FROM [table] WHERE [QryID] BETWEEN 10 AND
            // 20; while SetKeyID(7, 7) gives WHERE [QryID]=7;
            sqlcmd.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            long beg, end;
            switch ((RemoteQry.Columns.KeyEnum)m_keyEnum)
            {
                case RemoteQry.Columns.KeyEnum.PK_ID:
                    beg = Convert.ToInt64(m_keyValBeg[0]);
                    // The end bound is read from m_keyValEnd, so a range uses the BETWEEN branch.
                    end = Convert.ToInt64(m_keyValEnd[0]);
                    if (beg == end)
                    {
                        sqlcmd.AppendFormat(" [{0}]={1}", Columns.Name.IDQry, beg);
                    }
                    else
                    {
                        sqlcmd.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.IDQry, beg, end);
                    }
                    break;
                default:
                    // Any other key uses the base query unchanged, without the trailing ';'
                    // appended below.
                    return base.BuildRecordSetQry();
            }
            sqlcmd.Append(";");
            return sqlcmd;
        }
        #endregion virtual methods
        #region private / protected methods

        private DbCommand GetCmdSelectIDMorada(long idB, long idE)
        {
            // The command is built once and cached under "selID". Later calls reuse it and only
            // change the parameter values.
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                string pname1 = "@P0name";
                string pname2 = "@P1name";

                DbParameter param1 = m_db.CreateParameter(pname1);
                DbParameter param2 = m_db.CreateParameter(pname2);

                string sqlcmd = string.Format("SELECT * FROM [{0}] WHERE [{1}] BETWEEN {2} AND {3};",
                        NAME, Columns.Name.IDQry, param1.ParameterName, param2.ParameterName);

                cmd = m_db.GetCommand(sqlcmd, param1, param2);

                AddCommand(CmdListName.selID.ToString(), cmd);
            }

            // Parameters are set by position, so they must stay in the order they were passed to
            // GetCommand.
            cmd.Parameters[0].Value = idB;
            cmd.Parameters[1].Value = idE;
            return cmd;
        }
        #endregion private / protected methods

        #region Columns

        public class Columns : ColumColletion
        {
            #region enums
            public enum Number : int
            {
                IDQry,
                NrArgs,
                Nome,
                Labels,
                Qry
            };

            public enum KeyEnum : int
            {
                PK_ID = 0
            }

            public struct Name
            {
                public const string IDQry  = "QryID";
                public const string NrArgs = "NrArgs";
                public const string Nome   = "Name";
                public const string Labels = "Labels";
                public const string Qry   = "Qry"; 
            }

            public struct Param
            {
                public const string IDQry = "@QryID";
                public const string NrArgs = "@NrArgs";
                public const string Nome = "@Name";
                public const string Labels = "@Labels";
                public const string Qry = "@Qry";                
            }

            #endregion enums
            /// <summary>
            /// Each slot index comes from Number, so the array order and that enum have to stay in
            /// step.
            /// </summary>
            public Columns()
                :
                //tableName, capacity
                base(RemoteQry.NAME, RemoteQry.MAX_COLUMNS)
            {
                m_columns[(int)Columns.Number.IDQry] = new Column(Columns.Name.IDQry, (int)Columns.Number.IDQry,
                    string.Format("[{0}] BIGINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.IDQry));

                m_columns[(int)Columns.Number.NrArgs] = new Column(Columns.Name.NrArgs, (int)Columns.Number.NrArgs,
                    string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.NrArgs));

                m_columns[(int)Columns.Number.Nome] = new Column(Columns.Name.Nome, (int)Columns.Number.Nome,
                    string.Format("[{0}] NVARCHAR({1})", Name.Nome, MAXLEN_NOME));
                
                m_columns[(int)Columns.Number.Labels] = new Column(Columns.Name.Labels, (int)Columns.Number.Labels,
                    string.Format("[{0}] NVARCHAR({1})", Name.Labels, MAXLEN_LABELS));

                m_columns[(int)Columns.Number.Qry] = new Column(Columns.Name.Qry, (int)Columns.Number.Qry,
                    string.Format("[{0}] NVARCHAR({1})", Name.Qry, MAXLEN_QRY));

                // QryID is the primary key; its DDL already declares PRIMARY KEY NOT NULL with a
                // default of 0.
                m_pKey = new PrimaryKey("PK_" + RemoteQry.NAME, m_columns[(int)Columns.Number.IDQry]);
            }
        }
        #endregion Columns
    }
}
