/*
 * Maps the SQLite table TBL_Negociacoes onto NegociacoesRec records; the table is keyed by the
 * pair AI_Terc and AI_Art. Columns holds the eight column definitions, the composite primary key,
 * and foreign keys to TBL_Terc and TBL_Art. Exact lookups use a cached command with two
 * parameters. Range scans store begin and end pairs with SetKeyID, and BuildRecordSetQry turns
 * those pairs into a WHERE clause that filters each key column on its own.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Text;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    public class Negociacoes : SQLiteTableBase
    {
		/// <summary>
		/// Must match the eight members of Columns.Number, which index the column array.
		/// </summary>
		public const int MAX_COLUMNS = 8;
        public const string NAME = "TBL_Negociacoes";

		public Negociacoes(IDatabase db)
			: base(NAME, db, new Columns()) { }

		public NegociacoesRec RecordLocal
		{
			get { return m_record as NegociacoesRec; }
			set { m_record = value; }
		}

		/// <summary>
		/// Reads the row that matches both key columns. The two values are bound in the order in
		/// which the cached command's parameters were created.
		/// </summary>
		public NegociacoesRec GetRec(long aiterc, long aiart)
		{
			return GetRecord(GetCmdSelectID(aiterc, aiart)) as NegociacoesRec;
		}

        /// <summary>
        /// Each bound gives one value per key column, AI_Terc first and then AI_Art. The two
        /// columns are filtered independently, so the result is every row inside both ranges, not a
        /// range over the combined key.
        /// </summary>
        public void SetKeyID(long aitercB, long aiartB, long aitercE, long aiartE)
        {
            object[] b = { aitercB, aiartB };
            object[] e = { aitercE, aiartE };
            SetKey((int)Columns.KeyEnum.PK_ID, b, e);
        }

		#region Overrides

		public override IRecord CreateRecord()
		{
			return new NegociacoesRec(m_columns);
		}

		protected override StringBuilder BuildRecordSetQry()
		{
			StringBuilder stmt = new StringBuilder();

			stmt.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
			switch ((Columns.KeyEnum)m_keyEnum)
			{
                case Columns.KeyEnum.PK_ID:
                    long aitercB = Convert.ToInt64(m_keyValBeg[0]);
                    long aitercE = Convert.ToInt64(m_keyValEnd[0]);
                    long aiartB = Convert.ToInt64(m_keyValBeg[1]);
                    long aiartE = Convert.ToInt64(m_keyValEnd[1]);
                    long id;
                    // Each column gets an exact match when its bounds are equal and an ascending
                    // BETWEEN otherwise. For example, SetKeyID(5, 1, 2, 1) swaps 5 and 2 and
                    // yields WHERE [AI_Terc] BETWEEN 2 AND 5 AND [AI_Art]=1;.
                    if (aitercB == aitercE)
                    {
                        stmt.AppendFormat(" [{0}]={1}", Columns.Name.AI_Terc, aitercE);
                    }
                    else
                    {
                        if (aitercB > aitercE)
                        {
                            id = aitercE;
                            aitercE = aitercB;
                            aitercB = id;
                        }
                        stmt.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.AI_Terc, aitercB, aitercE);
                    }
                    // The AI_Art condition always begins with AND, because the AI_Terc condition
                    // is always written before it.
                    if (aiartB == aiartE)
                    {
                        stmt.AppendFormat(" AND [{0}]={1}", Columns.Name.AI_Art, aiartE);
                    }
                    else
                    {
                        if (aiartB > aiartE)
                        {
                            id = aiartE;
                            aiartE = aiartB;
                            aiartB = id;
                        }
                        stmt.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.AI_Art, aiartB, aiartE);
                    }
                    break;
			}
			stmt.Append(";");

			return stmt;
		}

		#endregion

		#region Stmts
		/// <summary>
		/// Creates the command once and caches it as selID. Parameter 0 is AI_Terc and parameter 1
		/// is AI_Art, matching the order of the array passed when the command was built.
		/// </summary>
		protected DbCommand GetCmdSelectID(long aiterc, long aiart)
		{
			DbCommand cmd = GetCommand(CmdListName.selID.ToString());
			if (cmd == null)
			{
				DbParameter p1 = GetDbParameter((int)Columns.Number.AI_Terc);
                DbParameter p2 = GetDbParameter((int)Columns.Number.AI_Art);
				cmd = m_db.GetCommand(string.Format(
					"SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};",
					NAME,
					Columns.Name.AI_Terc,
					p1.ParameterName,
                    Columns.Name.AI_Art,
                    p2.ParameterName), new DbParameter[] { p1, p2 });
				AddCommand(CmdListName.selID.ToString(), cmd);
			}
			cmd.Parameters[0].Value = aiterc;
			cmd.Parameters[1].Value = aiart;
			return cmd;
		}

		#endregion Stmts

		#region Columns
		public class Columns : ColumColletion
		{
			public Columns() : base(NAME, MAX_COLUMNS)
			{
				m_columns[(int)Number.AI_Terc] = new Column("AI_Terc", (int)Number.AI_Terc,
					string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Terc));
				m_columns[(int)Number.AI_Art] = new Column("AI_Art", (int)Number.AI_Art,
					string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Art));
				m_columns[(int)Number.PVenda] = new Column("PVenda", (int)Number.PVenda,
					string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.PVenda));
                // The date columns are stored as BIGINT numbers, while the price and discount
                // columns are REAL; every column defaults to 0.
                m_columns[(int)Number.DtPVenda] = new Column("DtPVenda", (int)Number.DtPVenda,
                    string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DtPVenda));
				m_columns[(int)Number.Dscnt] = new Column("Dscnt", (int)Number.Dscnt,
					string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Dscnt));
				m_columns[(int)Number.DtBegDscnt] = new Column("DtBegDscnt", (int)Number.DtBegDscnt,
					string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DtBegDscnt));
				m_columns[(int)Number.DtEndDscnt] = new Column("DtEndDscnt", (int)Number.DtEndDscnt,
					string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DtEndDscnt));
				m_columns[(int)Number.DtEndNegcc] = new Column("DtEndNegcc", (int)Number.DtEndNegcc,
					string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DtEndNegcc));

                // The composite key covers AI_Terc and AI_Art in that order. The two foreign keys
                // tie each column to its own table with no action on delete or update.
                m_pKey = new PrimaryKey("PK_TBL_Negociacoes", new IColumn[] { m_columns[(int)Number.AI_Terc], m_columns[(int)Number.AI_Art] });
				string fk1 = TableBase.GetStmtCreateFK(true, "FK_AI_Terc", "TBL_Terc",
						OnDeleteOnUpdateEnum.NoAction, OnDeleteOnUpdateEnum.NoAction, new string[] { "AI_Terc" }).ToString();
				string fk2 = TableBase.GetStmtCreateFK(true, "FK_AI_Art", "TBL_Art",
						OnDeleteOnUpdateEnum.NoAction, OnDeleteOnUpdateEnum.NoAction, new string[] { "AI_Art" }).ToString();
				m_table_constraints = new TableConstraintDefinition(new string[] { fk1, fk2 });
			}

			#region KeyEnum
			public enum KeyEnum
			{
				PK_ID
			}
			#endregion

			#region Number
			public enum Number
			{
				AI_Terc,
				AI_Art,
				PVenda,
				DtPVenda,
				Dscnt,
				DtBegDscnt,
				DtEndDscnt,
				DtEndNegcc,
			}
			#endregion
			#region Param
			public struct Param
			{
				public const string AI_Terc = "@AI_Terc";
                public const string AI_Art = "@AI_Art";
				public const string PVenda = "@PVenda";
				public const string DtPVenda = "@DtPVenda";
				public const string Dscnt = "@Dscnt";
				public const string DtBegDscnt = "@DtBegDscnt";
				public const string DtEndDscnt = "@DtEndDscnt";
				public const string DtEndNegcc = "@DtEndNegcc";
			}
			#endregion

			#region Name
			public struct Name
			{
				public const string AI_Terc = "AI_Terc";
				public const string AI_Art = "AI_Art";
				public const string PVenda = "PVenda";
				public const string DtPVenda = "DtPVenda";
				public const string Dscnt = "Dscnt";
				public const string DtBegDscnt = "DtBegDscnt";
				public const string DtEndDscnt = "DtEndDscnt";
				public const string DtEndNegcc = "DtEndNegcc";
			}
			#endregion
		}
		#endregion Columns

		#region CmdList
		protected enum CmdListName
		{
			selID // SELECT BY ID
		}
		#endregion CmdList

		#region Version
		public enum Version : short
		{
			Last = 0
		}
		#endregion		

	}

}
