/*
 * Describes TBL_MExp, a short key plus a designation of up to 32 characters. Init and Fields
 * describe it for schema creation, and Record gives access to rows. Record reads an IDataRecordEx
 * row by ECol position, turning DBNull into 0 or an empty string, while the table-level properties
 * work on the Field values.
 */
using System;
using System.Data;

namespace TI_PDA.BD.TBL
{
	/// <summary>
	/// Modos de expedição (TBL_MExp).
	/// </summary>
	public class TBLMExp : TBLBase
	{
		/// <summary>
		/// Must equal the two ECol entries that index Fields and the record columns.
		/// </summary>
		private const int MAX_COLUMNS = 2;
		public const short MAXLEN_DESIGN = 32;
		public const string NAME = "TBL_MExp";
		public const string IX_PK = "PK_TBL_MExp";

		public class Record : IRecord
		{
			IDataRecordEx m_r;
			public Record(IDataRecordEx r) { m_r = r; }
			public short MExp
			{
				// Convert.ToInt16 accepts any numeric type the provider returns; a value outside
				// the short range throws.
				get { object v = m_r[(int)ECol.MExp]; return v != DBNull.Value ? Convert.ToInt16(v) : (short)0; }
				set { m_r.SetValue((int)ECol.MExp, value); }
			}
			public string Design
			{
				get { object v = m_r[(int)ECol.Design]; return v != DBNull.Value ? Convert.ToString(v) : string.Empty; }
				set { m_r.SetValue((int)ECol.Design, value); }
			}
		}

		public class Col
		{
			public const string MExp = "MExp";
			public const string Design = "Design";
		}

		public enum ECol : int { MExp, Design };

		public TBLMExp() : base(NAME, MAX_COLUMNS) { }
		public TBLMExp(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

		public override void Init(BD_Base db)
		{
			m_db = db;

			Field f = new Field(Col.MExp, "TBL_MExpMExp", SqlDbType.SmallInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
			Fields[(int)ECol.MExp] = f;

			f = new Field(Col.Design, "TBL_MExpDesign", SqlDbType.NVarChar);
			f.Size = MAXLEN_DESIGN;
			f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
			Fields[(int)ECol.Design] = f;

			AddParameters();
			// Must run after Fields is filled, because ResetFields assigns through it.
			ResetFields();
		}

		public override void ResetFields()
		{
			MExp = 0;
			Design = "";
		}

		#region Table Fields
		public short MExp
		{
			get { return (short)Fields[(int)ECol.MExp].Value; }
			set { Fields[(int)ECol.MExp].Value = value; }
		}
		public string Design
		{
			get { return (string)Fields[(int)ECol.Design].Value; }
			set { Fields[(int)ECol.Design].Value = value; }
		}
		#endregion

		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
			// Every version returns true with no change to this table.
			return true;
		}
	}
}
