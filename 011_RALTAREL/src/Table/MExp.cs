using System;
using System.Text;
using System.Data.Common;

using RALTAREL.DB;

namespace RALTAREL.Table
{
	/// <summary>
	/// Table TBL_MExp has a SMALLINT primary key and a Design text of at most 32 characters.
	/// </summary>
	public class MExp : SQLiteTableBase
	{
		#region Constants
		public	const int		MAX_COLUMNS		= 2;
		public const string	NAME					= "TBL_MExp";
		public const short	MAXLEN_DESIGN		= 32;
		#endregion Constants
	

		#region Cmd strings list
		/// <summary>Commands string list.</summary>
		protected enum CmdListName
		{
			selID = 0
		}
		#endregion Cmd strings list

		#region Contructor
		public MExp(IDatabase db) : base(NAME, db, new Columns())
		{}		
		#endregion Contructor	
	
		#region Properties
		public MExpRec RecordLocal
		{
			get
			{
				return m_record as MExpRec;
			}
			set
			{
				m_record = value;
			}
		}	
		#endregion Properties
		
		#region Methods
		public MExpRec GetRec(Int16 id)
		{
			return GetRecord(GetCmdSelectID(id)) as MExpRec;
		}

		/// <summary>
		/// Sets the keys to db specified in begin and end parameters.
		/// For this table there is only one key so either one can be used.
		/// The user must ensure that beging has a less or equal value from end.
		/// </summary>
		/// <param name="idB">Beginning value.</param>
		/// <param name="idE">End value.</param>
		public void SetKeyID(Int16 idB, Int16 idE)
		{
			// The table has a single key, so the range is one value at each end.
			object[] beg = { idB };
			object[] end = { idE };
			SetKey((int)Columns.KeyEnum.PK_MExp, beg, end);
		}
		#endregion Methods

		#region Private and Protected Methods
		public override IRecord CreateRecord()
		{
			return new MExpRec(m_columns);
		}	

		/// <summary>
		/// Builds the SQL command to get the records from db.
		/// </summary>
		/// <returns>SQL command string.</returns>
		protected override StringBuilder BuildRecordSetQry()
		{
			StringBuilder sbSel = new StringBuilder();

			// Dynamic Query construction
			sbSel.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

			Columns.KeyEnum key = (Columns.KeyEnum)m_keyEnum;
			Int16 beg = 0;
			Int16 end = 0;
			Int16 tmp = 0;

			switch(key)
			{
				case Columns.KeyEnum.PK_MExp:
				{
					beg = Convert.ToInt16(m_keyValBeg[0]);
					end = Convert.ToInt16(m_keyValEnd[0]);

					// If cmdId range != use equal else use between
					if (beg == end)
					{
						sbSel.AppendFormat(" [{0}]={1}", Columns.Name.MExp, beg);
					}
					else
					{
						// Bug fix: If user sends invalid range, i.e, beg > end
						//	we swap the values.
						if (beg > end)
						{
							tmp = end;
							end = beg;
							beg = tmp;
						}
						sbSel.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.MExp, beg, end);
					}
							
					break;
				}
			}	// end switch

			// The closing semicolon is added for every key.
			sbSel.Append(";");

			return sbSel;
		}	

		
		/// <summary>
		/// Selects the only one record specified by the 'id'.
		/// </summary>
		/// <param name="id">Rec id.</param>
		/// <returns>If already created the command else creates it.</returns>
		protected DbCommand GetCmdSelectID(Int16 id)
		{
			// The command is built once, cached under the selID name, and reused. Each call only
			// replaces the parameter value.
			DbCommand cmd = base.GetCommand(CmdListName.selID.ToString());

			if (cmd == null)
			{
				DbParameter par;

				par = base.GetDbParameter(0);
				
				string selCmd = string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.MExp, par.ParameterName);
				
				cmd = m_db.GetCommand(selCmd,new DbParameter[]{par});
				
				base.AddCommand(CmdListName.selID.ToString(), cmd);
			}

			cmd.Parameters[0].Value = id;

			return cmd;
		}
		#endregion Private and Protected Methods

		#region Nested Classes
		/// <summary>
		/// Obs: Let all columns named as the DB for the CreateTableParser.
		/// </summary>
		public	class Columns : ColumColletion {
			/// <summary>
			/// Number gives each column's index in m_columns. MAX_COLUMNS must equal the number of
			/// entries in Number.
			/// </summary>
			public Columns() : base(NAME, MAX_COLUMNS) {
				// Columns' info where: 
				// 1- Name of the column (see class Name of this file)
				// 2- Number of the column (see enum Number of this file)
				// 3- Columns creation string (used to create table, 
				//	may contain extra info such as Data Type, Constraints, ...)
				m_columns[(int)Number.MExp] = new Column(Name.MExp, (int)Number.MExp, string.Format(@"[{0}] SMALLINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.MExp));
				m_columns[(int)Number.Design] = new Column(Name.Design, (int)Number.Design, string.Format(@"[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));

				// Initialize keys definition enum.
        		// Each table key definition must have a name in PrimariKey ctor.
				m_pKey = new PrimaryKey("PK_TBL_MExp", m_columns[(int)Number.MExp]);
			}

			// Keys definition
			public enum KeyEnum
			{
				PK_MExp
			}

			/// <summary>
			/// Columns name.
			/// Usefull when builing queries.
			/// </summary>
			public struct Name
			{
				public const string MExp		= "MExp";
				public const string Design		= "Design";
			}
			/// <summary>
			/// Columns parameters names.
			/// Usefull when SELECT, INSERT, UPDATE records with Parameters.
			/// </summary>
			public struct Param
			{
				public const string MExp		= "@MExp";
				public const string Design		= "@Design";
			}

			/// <summary>
			/// Columns number or position on array (this.m_columns[])
			/// </summary>
			public enum Number
			{
				MExp	= 0,
				Design	= 1
			}
		}
		#endregion Nested Classes
		public enum Version : Int16
		{
			Last = 0
		}
	}
}
