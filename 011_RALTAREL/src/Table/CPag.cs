/*
 * Maps the SQLite table TBL_CPag onto CPagRec records. The table has three columns and is keyed by
 * the SMALLINT column CPag. Columns defines the schema and the primary key. A single-row lookup
 * goes through a cached parameterised command. Range scans store a begin and end key with
 * SetKeyID, and the base class turns that range into a query through BuildRecordSetQry.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Text;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    public class CPag : SQLiteTableBase
    {
		/// <summary>
		/// Must equal the number of members of Columns.Number, because each member indexes the
		/// column array that the base constructor sizes with this value.
		/// </summary>
		public const int MAX_COLUMNS = 3;
		/// <summary>
		/// Length of the Design column, which gives NVARCHAR(32) in its definition.
		/// </summary>
		public const short MAXLEN_DESIGN = 32;
        public const string NAME = "TBL_CPag";

		public CPag(IDatabase db)
			: base(NAME, db, new Columns()) { }

		/// <summary>
		/// Typed view of the base class's current record; it returns null if that record is not a
		/// CPagRec.
		/// </summary>
		public CPagRec RecordLocal
		{
			get { return m_record as CPagRec; }
			set { m_record = value; }
		}

		public CPagRec GetRec(short id)
		{
			return GetRecord(GetCmdSelectID(id)) as CPagRec;
		}

        /// <summary>
        /// Stores a begin and end value for the single key column. The two can be passed in either
        /// order, because BuildRecordSetQry swaps them when needed.
        /// </summary>
        public void SetKeyID(short idB, short idE)
        {
            object[] b = { idB };
            object[] e = { idE };
            SetKey((int)Columns.KeyEnum.PK_CPag, b, e);
        }

		#region Overrides

		public override IRecord CreateRecord()
		{
			return new CPagRec(m_columns);
		}

		protected override StringBuilder BuildRecordSetQry()
		{
			StringBuilder stmt = new StringBuilder();

			stmt.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
			switch ((Columns.KeyEnum)m_keyEnum)
			{
                case Columns.KeyEnum.PK_CPag:
                    short idB = Convert.ToInt16(m_keyValBeg[0]);
                    short idE = Convert.ToInt16(m_keyValEnd[0]);
                    short id;
                    // Equal bounds give an exact match. Otherwise the bounds are put in ascending
                    // order, so SetKeyID(9, 3) yields SELECT * FROM [TBL_CPag] WHERE [CPag]
                    // BETWEEN 3 AND 9;.
                    if (idB == idE)
                    {
                        stmt.AppendFormat(" [{0}]={1}", Columns.Name.CPag, idE);
                    }
                    else
                    {
                        if (idB > idE)
                        {
                            id = idE;
                            idE = idB;
                            idB = id;
                        }
                        stmt.AppendFormat(" [{0}] BETWEEN {1} AND {2}",
                            Columns.Name.CPag, idB, idE);
                    }
                    break;
			}
			stmt.Append(";");

			return stmt;
		}

		#endregion

		#region Stmts
		/// <summary>
		/// Builds the select-by-id command on first use and caches it under the selID name. Later
		/// calls only rebind the single parameter, so the id is set again on every call.
		/// </summary>
		protected DbCommand GetCmdSelectID(short id)
		{
			DbCommand cmd = GetCommand(CmdListName.selID.ToString());
			if (cmd == null)
			{
				DbParameter p1 = GetDbParameter((int)Columns.Number.CPag);
				cmd = m_db.GetCommand(string.Format(
					"SELECT * FROM [{0}] WHERE [{1}]={2};",
					NAME,
					Columns.Name.CPag,
					p1.ParameterName), new DbParameter[] { p1 });
				AddCommand(CmdListName.selID.ToString(), cmd);
			}
			cmd.Parameters[0].Value = id;
			return cmd;
		}

		#endregion Stmts

		#region Columns
		public class Columns : ColumColletion
		{
			public Columns() : base(NAME, MAX_COLUMNS)
			{
				// Each column is stored at the index of its Number member, and that index is also
				// passed as the column's position.
				m_columns[(int)Number.CPag] = new Column("CPag", (int)Number.CPag,
					string.Format("[{0}] SMALLINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.CPag));
				m_columns[(int)Number.Design] = new Column("Design", (int)Number.Design,
					string.Format("[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));
                m_columns[(int)Number.DiasPag] = new Column("DiasPag", (int)Number.DiasPag,
					string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.DiasPag));

                // The primary key covers only the CPag column; DiasPag is NOT NULL with a default
                // of 0, while Design may be null.
                m_pKey = new PrimaryKey("PK_TBL_CPag", new IColumn[] { m_columns[(int)Number.CPag] });
			}

			#region KeyEnum
			public enum KeyEnum
			{
				PK_CPag
			}
			#endregion

			#region Number
			public enum Number
			{
				CPag,
				Design,
                DiasPag
			}
			#endregion
			#region Param
			public struct Param
			{
				public const string CPag = "@CPag";
				public const string Design = "@Design";
				public const string DiasPag = "@DiasPag";
			}
			#endregion

			#region Name
			public struct Name
			{
				public const string CPag = "CPag";
				public const string Design = "Design";
				public const string DiasPag = "DiasPag";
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
