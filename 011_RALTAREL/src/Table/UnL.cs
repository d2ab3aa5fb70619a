/*
 * Defines the TBL_UnL SQLite table and reads its rows. The nested Columns class describes three
 * columns, the CodUnL primary key, an index on AI_Art and a cascading foreign key to TBL_Art.
 * Callers pick a key and range with SetKeyID or SetKeyArt, and BuildRecordSetQry turns that choice
 * into a SELECT. GetRec and GetRecSet instead use parameterized commands that are built once and
 * cached by name, with CreateRecord supplying UnLRec rows.
 */
using System;
using System.Linq;
using System.Text;

using RALTAREL.DB;
using System.Data.Common;

namespace RALTAREL.Table
{
    public class UnL : SQLiteTableBase
    {
        #region Constants

        /// <summary>
        /// Equals the three entries of Columns.Number; the Columns constructor derives its own
        /// count from QtdL + 1 instead of using this constant.
        /// </summary>
        public const int MAX_COLUMNS = 3;
        /// <summary>
        /// Length used in the NVARCHAR declaration of CodUnL.
        /// </summary>
        public const short MAXLEN_UNL = 25;
        public const string NAME = "TBL_UnL";

        #endregion Constants

        #region Schema
        public class Columns : ColumColletion
        {
            #region Columns Definitions

            public struct Name
            {
                public const string CodUnL = "CodUnL";      // string(25)
                public const string AI_Art = "AI_Art";      // long
                public const string QtdL = "QtdL";          // float
            }

            public enum Number
            {
                CodUnL = 0,
                AI_Art = 1,
                QtdL = 2
            }

            public struct Param
            {
                public const string CodUnL = "@CodUnL";
                public const string AI_Art = "@AI_Art";
                public const string QtdL = "@QtdL";
            }

            #endregion

            #region Key Enum

            /// <summary>
            /// Order matters: the int values 0 and 1 are what SetKeyID and SetKeyArt pass to SetKey
            /// and what BuildRecordSetQry casts back from m_keyEnum.
            /// </summary>
            public enum KeyEnum { PK_CodUnL, IX_AI_Art  };

            #endregion

            /// <summary>
            /// The column count is the last Number member plus one, 2 + 1 = 3. Each slot is filled
            /// at its Number index, so positions agree with Name, Param and the record arrays.
            /// </summary>
            public Columns()
                : base(UnL.NAME, (int)UnL.Columns.Number.QtdL + 1)
            {

                #region Colum
                m_columns[(int)Number.CodUnL] = new Column(Name.CodUnL, (int)Number.CodUnL, string.Format("[{0}] NVARCHAR({1}) PRIMARY KEY NOT NULL", Name.CodUnL, UnL.MAXLEN_UNL));
                m_columns[(int)Number.AI_Art] = new Column(Name.AI_Art, (int)Number.AI_Art, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Art));
                m_columns[(int)Number.QtdL] = new Column(Name.QtdL, (int)Number.QtdL, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdL));
                #endregion Columns

                #region Indexes
                string idx1 = TableBase.GetStmtCreateIndex(KeyEnum.IX_AI_Art.ToString(), UnL.NAME, false, true, ColumnSortModeEnum.ASC, new string[] { Name.AI_Art }).ToString();
                m_indexes = new TableIndexDefinition(new string[] { idx1 });
                #endregion Indexes

                #region Primary Key
                // The key is the first column, CodUnL, named PK_TBL_UnL.
                m_pKey = new PrimaryKey(string.Format("PK_{0}", UnL.NAME), this.m_columns[0]);
                #endregion Primary Key

                #region Foreign Keys
                // Deleting or updating the referenced TBL_Art row cascades to the rows here that
                // carry its AI_Art.
                string rel1 = TableBase.GetStmtCreateFK(true, "FK_" + Name.AI_Art, "TBL_Art"
                , OnDeleteOnUpdateEnum.Cascade, OnDeleteOnUpdateEnum.Cascade, new string[] { Name.AI_Art }).ToString();
                m_table_constraints = new TableConstraintDefinition(new string[] { rel1 });
                #endregion Foreign Keys
            }
        }
        #endregion Schema

        #region Version

        public enum Version : short { Last = 0 };

        #endregion Version

        #region Constructor

        public UnL(IDatabase db)
            : base(NAME, db, new UnL.Columns())
        {
        }

        #endregion Constructor

        #region Public Properties

        public UnLRec RecordLocal
        {
            // Uses as, so it yields null when the current record is not an UnLRec.
            get { return m_record as UnLRec; }
            set { m_record = value; }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Sets an AI_Art range on the IX_AI_Art key. Passing the same id twice selects a single
        /// article, because BuildRecordSetQry then emits an equality test.
        /// </summary>
        public void SetKeyArt(long aiartB, long aiartE)
        {
            object[] o1 = { aiartB };
            object[] o2 = { aiartE };
            SetKey((int)Columns.KeyEnum.IX_AI_Art, o1, o2);
        }
        /// <summary>
        /// Same as SetKeyArt for the CodUnL primary key, with string bounds.
        /// </summary>
        public void SetKeyID(string codB, string codE)
        {
            object[] o1 = { codB };
            object[] o2 = { codE };
            SetKey((int)Columns.KeyEnum.PK_CodUnL, o1, o2);
        }
        /// <summary>
        /// The query selects the AI_Art value itself, so a match is reported only when that value
        /// is nonzero.
        /// </summary>
        public bool HasUniLogistica(long aiart)
        {
            string Cmd1 = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{1}]={2};", NAME, Columns.Name.AI_Art, aiart);
            long c1 = m_db.ExecScalar<long>(Cmd1);
            return c1 != 0;
        }

        /// <summary>
        /// Looks up one row by CodUnL through the cached parameterized command; the as cast makes a
        /// record of another type come back as null.
        /// </summary>
        public UnLRec GetRec(string codunl)
        {
            return GetRecord(GetCmdSelectCodUnL(codunl)) as UnLRec;
        }

        /// <summary>
        /// Returns every row whose AI_Art equals aiart, using the cached selArt command.
        /// </summary>
        public RecordSet GetRecSet(long aiart)
        {
            return this.GetRecordSet(GetCmdSelectAIArt(aiart));
        }
        #endregion Public Methods

        #region Protected Methods

        public override IRecord CreateRecord()
        {
            return new UnLRec(this.m_columns); ;
        }

        /// <summary>
        /// Builds the WHERE clause from the key set by SetKeyArt or SetKeyID, reading only the
        /// first element of each bound array.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} WHERE", m_name);

            switch ((UnL.Columns.KeyEnum)m_keyEnum)
            {
                case UnL.Columns.KeyEnum.IX_AI_Art:
                    {
                        long beg = Convert.ToInt64(m_keyValBeg[0]);
                        long end = Convert.ToInt64(m_keyValEnd[0]);
                        long t = 0;

                        if (beg == end)
                        {
                            sb.AppendFormat(" [{0}]={1}", Columns.Name.AI_Art, beg);
                        }
                        else
                        {
                            // Reversed bounds are swapped so BETWEEN gets the smaller one first:
                            // beg 7 and end 3 produce [AI_Art] BETWEEN 3 AND 7.
                            if (beg > end)
                            {
                                t = end;
                                end = beg;
                                beg = t;
                            }
                            sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Art, beg, end);
                        }
                        break;
                    }
                case UnL.Columns.KeyEnum.PK_CodUnL:
                    {
                        // Text bounds are embedded as literals, so each single quote is doubled to
                        // keep the SQL string intact: a'b becomes a''b.
                        string beg = m_keyValBeg[0].ToString().Replace("'", "''");
                        string end = m_keyValEnd[0].ToString().Replace("'", "''");
                        string t = string.Empty;

                        if (beg == end)
                        {
                            sb.AppendFormat(" [{0}]='{1}'", Columns.Name.CodUnL, beg);
                        }
                        else
                        {
                            // Order is decided by string.CompareTo, which is culture-sensitive,
                            // before the bounds go into BETWEEN.
                            if (beg.CompareTo(end) > 0)
                            {
                                t = end;
                                end = beg;
                                beg = t;
                            }
                            sb.AppendFormat(" [{0}] BETWEEN '{1}' AND '{2}'", Columns.Name.CodUnL, beg, end);
                        }
                        break;
                    }
            }
            sb.Append(";");

            return sb;
        }

        /// <summary>
        /// Hides a base member of the same name; its member names are the keys under which the two
        /// cached commands are stored.
        /// </summary>
        protected new enum CmdListName
        {
            selCodUnL,
            selArt
        }

        /// <summary>
        /// The first call builds the statement with a parameter taken from GetDbParameter for the
        /// AI_Art column and caches it through AddCommand. Later calls reuse that command and only
        /// overwrite its single parameter value, so a returned command reflects the last aiart
        /// requested.
        /// </summary>
        protected DbCommand GetCmdSelectAIArt(long aiart)
        {
            DbCommand cmd = base.GetCommand(CmdListName.selArt.ToString());

            if (cmd == null)
            {
                DbParameter pAIart = this.GetDbParameter((int)UnL.Columns.Number.AI_Art);

                string stmt = string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};"
                , NAME, Columns.Name.AI_Art, pAIart.ParameterName);

                cmd = m_db.GetCommand(stmt, new DbParameter[] { pAIart });

                base.AddCommand(CmdListName.selArt.ToString(), cmd);
            }

            cmd.Parameters[0].Value = aiart;

            return cmd;
        }

        /// <summary>
        /// Same caching pattern as GetCmdSelectAIArt, stored under selCodUnL and filtering on
        /// CodUnL.
        /// </summary>
        protected DbCommand GetCmdSelectCodUnL(string codunl)
        {
            DbCommand cmd = base.GetCommand(CmdListName.selCodUnL.ToString());

            if (cmd == null)
            {
                DbParameter pCodUnL = this.GetDbParameter((int)UnL.Columns.Number.CodUnL);

                string stmt = string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};"
                , NAME, Columns.Name.CodUnL, pCodUnL.ParameterName);

                cmd = m_db.GetCommand(stmt, new DbParameter[] { pCodUnL });

                base.AddCommand(CmdListName.selCodUnL.ToString(), cmd);
            }

            cmd.Parameters[0].Value = codunl;

            return cmd;
        }
        #endregion Protected Methods
    }
}
