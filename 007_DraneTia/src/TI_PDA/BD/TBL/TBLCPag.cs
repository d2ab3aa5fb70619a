/*
 * Describes TBL_CPag to TBLBase. Init builds one Field per ECol entry with its SQL column
 * definition, registers parameters and resets values, and the typed properties read and write
 * those Fields by ECol index. UpdateDBToVersion accepts every version without change.
 */
using System.Data;

namespace TI_PDA.BD.TBL
{
	/// <summary>
	/// Condições de pagamento (TBL_CPag): a data de vencimento é a do documento mais DiasPag.
	/// </summary>
	public class TBLCPag : TBLBase
	{
		/// <summary>
		/// Must equal the three ECol entries, because ECol values index Fields.
		/// </summary>
		private const int MAX_COLUMNS = 3;
		public const short MAXLEN_DESIGN = 32;
		public const string NAME = "TBL_CPag";
		public const string IX_PK = "PK_TBL_CPag";

		public class Col
		{
			public const string CPag = "CPag";
			public const string Design = "Design";
			public const string DiasPag = "DiasPag";
		}

		public enum ECol : int { CPag, Design, DiasPag };

		public TBLCPag() : base(NAME, MAX_COLUMNS) { }
		public TBLCPag(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

		public override void Init(BD_Base db)
		{
			m_db = db;

			Field f = new Field(Col.CPag, "TBL_CPagCPag", SqlDbType.SmallInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
			Fields[(int)ECol.CPag] = f;

			f = new Field(Col.Design, "TBL_CPagDesign", SqlDbType.NVarChar);
			f.Size = MAXLEN_DESIGN;
			f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
			Fields[(int)ECol.Design] = f;

			f = new Field(Col.DiasPag, "TBL_CPagDiasPag", SqlDbType.SmallInt);
			// DiasPag defaults to 0 in the database, matching ResetFields.
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
			Fields[(int)ECol.DiasPag] = f;

			AddParameters();
			// ResetFields writes through the Fields just built, so it must come after them; it
			// stores boxed shorts, which the (short) casts in the getters require.
			ResetFields();
		}

		public override void ResetFields()
		{
			CPag = 0;
			Design = "";
			DiasPag = 0;
		}

		#region Table Fields
		public short CPag
		{
			get { return (short)Fields[(int)ECol.CPag].Value; }
			set { Fields[(int)ECol.CPag].Value = value; }
		}
		public string Design
		{
			get { return (string)Fields[(int)ECol.Design].Value; }
			set { Fields[(int)ECol.Design].Value = value; }
		}
		public short DiasPag
		{
			get { return (short)Fields[(int)ECol.DiasPag].Value; }
			set { Fields[(int)ECol.DiasPag].Value = value; }
		}
		#endregion

		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
			return true;
		}
	}
}
