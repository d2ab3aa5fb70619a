/*
 * Describes the current-account entries table as fifteen SQL column definitions, with AI_Lct as
 * the primary key. Column names come from the Number enum, so the enum order, the def array and
 * MAX_COLUMNS must agree.
 */
using RALTAREL.DB;

namespace RALTAREL.Table
{
	/// <summary>
	/// Table TBL_CtaLan: current-account entries of a third party, created with the other tables by
	/// TableFactory.
	/// </summary>
	public class CtaLan : SQLiteTableBase
	{
		public const int MAX_COLUMNS = 15;
		public const short MAXLEN_OBS = 20;
		public const short MAXLEN_REF = 16;
		public const string NAME = "TBL_CtaLan";

		public CtaLan(IDatabase db) : base(NAME, db, new Columns()) { }

		public class Columns : ColumColletion
		{
			public Columns() : base(NAME, MAX_COLUMNS)
			{
				// def[i] must describe the column named by Number i; reordering one without the
				// other gives columns the wrong names.
				string[] def = {
					"[AI_Lct] BIGINT PRIMARY KEY IDENTITY NOT NULL",
					"[AI_Terc] BIGINT NOT NULL DEFAULT (0)",
					"[DtLct] BIGINT NOT NULL DEFAULT (0)",
					"[DtLimite] BIGINT NOT NULL DEFAULT (0)",
					"[TpDocPoc] BIGINT NOT NULL DEFAULT (0)",
					"[NrDoc] BIGINT NOT NULL DEFAULT (0)",
					"[SaldoDoc] DECIMAL(9,3) NOT NULL DEFAULT (0)",
					"[DocSaldado] SMALLINT NOT NULL DEFAULT (0)",
					"[AI_Reg] BIGINT NOT NULL DEFAULT (0)",
					"[ValLct] DECIMAL(9,3) NOT NULL DEFAULT (0)",
					"[Ref] NVARCHAR(" + MAXLEN_REF + ")",
					"[Obs] NVARCHAR(" + MAXLEN_OBS + ")",
					"[ValLctReg] DECIMAL(9,3) NOT NULL DEFAULT (0)",
					"[DocEnviado] SMALLINT NOT NULL DEFAULT (0)",
					"[Flags] SMALLINT NOT NULL DEFAULT (0)" };
				// Names come from ((Number)i).ToString(), so renaming an enum member renames the
				// column. The fourth argument is true only for index 0, AI_Lct.
				for (int i = 0; i < MAX_COLUMNS; i++)
					m_columns[i] = new Column(((Number)i).ToString(), i, i == 0, def[i]);
				// The key holds only AI_Lct, the first definition.
				m_pKey = new PrimaryKey("PK_" + NAME, new IColumn[] { m_columns[(int)Number.AI_Lct] });
			}

			public enum Number { AI_Lct, AI_Terc, DtLct, DtLimite, TpDocPoc, NrDoc, SaldoDoc, DocSaldado, AI_Reg, ValLct, Ref, Obs, ValLctReg, DocEnviado, Flags }
		}

		public enum Version : short { Last = 0 }
	}
}
