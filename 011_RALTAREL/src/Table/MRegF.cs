/*
 * Defines the forced-regularisation reasons table, a SMALLINT key plus a Design text, and looks up
 * one row by key. GetRec builds its SELECT once, caches it under "selID" and on later calls only
 * sets the parameter value.
 */
using System.Data.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
	/// <summary>
	/// Table TBL_MotReg: forced-regularisation reasons, a SMALLINT key and a Design of at most 32
	/// characters (MRegFRec).
	/// </summary>
	public class MRegF : SQLiteTableBase
	{
		public const int MAX_COLUMNS = 2;
		public const string NAME = "TBL_MotReg";
		public const short MAXLEN_DESIGN = 32;

		public MRegF(IDatabase db) : base(NAME, db, new Columns()) { }

		public MRegFRec RecordLocal
		{
			get { return m_record as MRegFRec; }
			set { m_record = value; }
		}

		public MRegFRec GetRec(short id)
		{
			DbCommand cmd = GetCommand("selID");
			// On the first call the command is built with the parameter the table gives for the
			// MRegF column and cached. Later calls reuse it.
			if (cmd == null)
			{
				DbParameter p = GetDbParameter((int)Columns.Number.MRegF);
				cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.MRegF, p.ParameterName), p);
				AddCommand("selID", cmd);
			}
			// Parameters[0] is the only parameter, the one passed when the command was built.
			cmd.Parameters[0].Value = id;
			// The cast with "as" gives null when GetRecord returns null or a record of another
			// type.
			return GetRecord(cmd) as MRegFRec;
		}

		public override IRecord CreateRecord()
		{
			return new MRegFRec(m_columns);
		}

		public class Columns : ColumColletion
		{
			public Columns() : base(NAME, MAX_COLUMNS)
			{
				// MRegF is both the SMALLINT primary key and the value GetRec matches.
				m_columns[(int)Number.MRegF] = new Column(Name.MRegF, (int)Number.MRegF,
					string.Format("[{0}] SMALLINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.MRegF));
				m_columns[(int)Number.Design] = new Column(Name.Design, (int)Number.Design,
					string.Format("[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));
				m_pKey = new PrimaryKey("PK_" + NAME, new IColumn[] { m_columns[(int)Number.MRegF] });
			}

			public enum Number { MRegF, Design }

			public struct Name
			{
				public const string MRegF = "MRegF";
				public const string Design = "Design";
			}
		}

		public enum Version : short { Last = 0 }
	}
}
