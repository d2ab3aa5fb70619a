/*
 * Maps the TBL_MPag table: a SMALLINT primary key MPag, a BIGINT TpDocPoc defaulting to 0, and a
 * nullable NVARCHAR(32) Design. Init fills the base Fields array by ECol position, then calls
 * AddParameters and ResetFields. The table-level properties read and write those Field values, so
 * Init must run first. Record reads a live row through IDataRecordEx, and RecordEx copies a Record
 * into plain fields and can write them back.
 */
using System;
using System.Data;

namespace QUAVADEX.BD.TBL
{
	/// <summary>
	/// Table with 3 columns and max len 32.
	/// </summary>
	public class TBLMPag : TBLBase
	{
		/// <summary>
		/// max columns
		/// </summary>
		private const int MAX_COLUMNS = 3;
		/// <summary>
		/// max len design
		/// </summary>
		public const short MAXLEN_DESIGN = 32;
		/// <summary>
		/// table name
		/// </summary>
		public const string NAME = "TBL_MPag";
        public const string IX_PK = "PK_TBL_MPag";

		public class Record : IRecord
		{
			IDataRecordEx m_r;
			public Record(IDataRecordEx r)
			{
				m_r = r;
			}
			public short MPag
			{
				get
				{
					// A NULL column arrives as DBNull and is returned as 0; Design and TpDocPoc
					// map NULL the same way, to "" and 0.
					object v = m_r[(int)ECol.MPag];

					if (v != DBNull.Value)
						return Convert.ToInt16(v);

					return 0;
				}
				set { m_r.SetValue((int)ECol.MPag, value); }
			}

			public string Design
			{
				get
				{
                    object v = m_r[(int)ECol.Design];

					if (v != DBNull.Value)
						return Convert.ToString(v);

					return string.Empty;
				}
				set { m_r.SetValue((int)ECol.Design, value); }
			}

            public long TpDocPoc
            {
                get
                {
                    object v = m_r[(int)ECol.TpDocPoc];

                    if (v != DBNull.Value)
                        return Convert.ToInt64(v);

                    return 0;
                }
                set { m_r.SetValue((int)ECol.TpDocPoc, value); }
            }
		}

		/// <summary>
		/// Holds column names of table
		/// </summary>
		public class Col
		{
			/// <summary>
			/// mpag
			/// </summary>
			public const string MPag				= "MPag";
			/// <summary>
			/// design
			/// </summary>
			public const string Design			= "Design";
            /// <summary>
            /// TpDocPoc
            /// </summary>
            public const string TpDocPoc = "TpDocPoc";
		}

		/// <summary>
		/// Columns of table
		/// </summary>
		public enum ECol : int { MPag, TpDocPoc, Design };

		/// <summary>
		/// error codes
		/// </summary>
		public enum ERR : short
		{
			/// <summary>
			/// max len design error
			/// </summary>
			MAXLEN_DESIGN		
		}

		/// <summary>
		/// gets error message by error code
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public static string ERR_MSG(ERR code)
		{
			switch (code)
			{
				// The message embeds the constant, giving "... designação é 32"; any other code
				// falls to the default branch and throws.
				case ERR.MAXLEN_DESIGN: return "O tamanho máximo da designação é " + MAXLEN_DESIGN;

					// throw code
				default: throw new ArgumentException("Código de erro indefinido.");
			}
		}

		/// <summary>
		/// This constructor does not call Init, so Fields stays unfilled until Init(db) is called.
		/// </summary>
		public TBLMPag() : base(NAME, MAX_COLUMNS) { }
		public TBLMPag(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }


		public override void Init(BD_Base db)
		{
			m_db = db;

			Field f = new Field(Col.MPag, "TBL_MPagMPag", SqlDbType.SmallInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
			Fields[(int)ECol.MPag] = f;

			// ECol puts TpDocPoc at slot 1 and Design at 2, so the Fields order is MPag, TpDocPoc,
			// Design, unlike the order in Col.
			f = new Field(Col.TpDocPoc, "TBL_MPagTpDocPoc", SqlDbType.BigInt);
            // DEFAULT '0' lets inserts that omit this column store 0.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TpDocPoc] = f;

			f = new Field(Col.Design, "TBL_MPagDesign", SqlDbType.NVarChar);
			f.Size = MAXLEN_DESIGN;
			// With Size 32 this yields "TBL_MPagDesign NVARCHAR(32)" with no NOT NULL, so the
			// column accepts NULL.
			f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Design] = f;

			AddParameters();

			// Resetting stores a boxed short, string and long, matching the unboxing casts in the
			// properties below.
			ResetFields();
		}

		public override void ResetFields()
		{
			MPag = 0;
			Design = "";
            TpDocPoc = 0;
		}

		#region Table Fields
		public short MPag
		{
			// Unboxing needs the exact type: if Value held a boxed int, this (short) cast would
			// throw InvalidCastException.
			get { return (short)Fields[(int)ECol.MPag].Value; }
			set { Fields[(int)ECol.MPag].Value = value; }
		}

		public string Design
		{
			get { return (string)Fields[(int)ECol.Design].Value; }
			set { Fields[(int)ECol.Design].Value = value; }
		}

        public long TpDocPoc
        {
            get { return (long)Fields[(int)ECol.TpDocPoc].Value; }
            set { Fields[(int)ECol.TpDocPoc].Value = value; }
        }
		#endregion

		#region Record Ex
		public class RecordEx
		{
			public short MPag;
			public string Design = string.Empty;
            public long TpDocPoc;
			public RecordEx() { }
			/// <summary>
			/// Copies a snapshot of the row's values; GetData later writes them back through the
			/// Record's setters.
			/// </summary>
			public RecordEx(Record r)
			{
				MPag = r.MPag;
				Design = r.Design;
                TpDocPoc = r.TpDocPoc;
			}
			public void GetData(Record r)
			{
				r.MPag = MPag;
				r.Design = Design;
                r.TpDocPoc = TpDocPoc;
			}
		}
		#endregion

		#region DB Version control

		/// <summary>
		/// Update a specif DB version into a new version
		/// </summary>
		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
			// No version changes this table: V0 and every other value leave the switch and return
			// true.
			switch (V)
			{
					// Table creation (create is now default)
				case CtrlDbVersion.DB_VERSION.V0:

					break;

				default:
					break;
			}

			return true;
		}
		#endregion
	}
}
