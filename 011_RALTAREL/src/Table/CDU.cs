/*
 * Defines the user-defined-fields table: eight column definitions, a three-column primary key and
 * a range query over that key. SetKeyID passes begin and end arrays to SetKey under PK_ID.
 * BuildRecordSetQry then reads m_keyValBeg and m_keyValEnd in the same key order, writes a SELECT
 * for the record-set command, adds or reuses one named parameter per bound, and orders rows by the
 * full key. CreateRecord gives CDURec rows built on the same column collection.
 */
using System;
using System.Data.Common;
using System.Text;
using RALTAREL.DB;

namespace RALTAREL.Table
{
	/// <summary>
	/// Table TBL_CDU: user-defined fields, keyed by table type, table number and field number;
	/// column order in Columns.Number must match CDURec.
	/// </summary>
	public class CDU : SQLiteTableBase
	{
		/// <summary>
		/// Equals the eight members of Columns.Number, which index m_columns.
		/// </summary>
		public const int MAX_COLUMNS = 8;
		/// <summary>
		/// Used as the NVARCHAR length of Descricao.
		/// </summary>
		public const short MAXLEN_OBS = 64;
		public const string NAME = "TBL_CDU";

		public CDU(IDatabase db)
			: base(NAME, db, new Columns()) { }

		public CDURec RecordLocal
		{
			// Returns null when m_record holds a record of another type.
			get { return m_record as CDURec; }
			set { m_record = value; }
		}

		/// <summary>
		/// Inclusive bounds for the three key columns; each pair may be given in either order.
		/// </summary>
		public void SetKeyID(int tipoTabelaB, int nrTabelaB, int nrCampoB, int tipoTabelaE, int nrTabelaE, int nrCampoE)
		{
			// The order TipoTabela, NrTabela, NrCampo must match the names array in
			// BuildRecordSetQry, which treats index i of each bound as the i-th key column.
			object[] b = { tipoTabelaB, nrTabelaB, nrCampoB };
			object[] e = { tipoTabelaE, nrTabelaE, nrCampoE };
			SetKey((int)Columns.KeyEnum.PK_ID, b, e);
		}

		public override IRecord CreateRecord()
		{
			return new CDURec(m_columns);
		}

		protected override StringBuilder BuildRecordSetQry()
		{
			StringBuilder stmt = new StringBuilder();
			stmt.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
			if ((Columns.KeyEnum)m_keyEnum == Columns.KeyEnum.PK_ID)
			{
				string[] names = { Columns.Name.TipoTabela, Columns.Name.NrTabela, Columns.Name.NrCampo };
				for (int i = 0; i < names.Length; i++)
				{
					// The bounds were boxed as int by SetKeyID; Convert.ToInt64 widens them so Min
					// and Max can compare them.
					long b = Convert.ToInt64(m_keyValBeg[i]);
					long e = Convert.ToInt64(m_keyValEnd[i]);
					if (i > 0)
						stmt.Append(" AND");
					// Equal bounds give an equality test; otherwise BETWEEN, which includes both
					// ends. Example: bounds 1..1, 5..2 and 0..9 give "[TipoTabela]=@KeyB0 AND
					// [NrTabela] BETWEEN @KeyB1 AND @KeyE1 AND [NrCampo] BETWEEN @KeyB2 AND
					// @KeyE2", with @KeyB1=2 and @KeyE1=5.
					if (b == e)
						stmt.AppendFormat(" [{0}]=@KeyB{1}", names[i], i);
					else
						stmt.AppendFormat(" [{0}] BETWEEN @KeyB{1} AND @KeyE{1}", names[i], i);
					// Min and Max put each pair in order, so reversed bounds still match. Both
					// parameters are set even when only @KeyB appears in the text.
					SetKeyParameter("@KeyB" + i, Math.Min(b, e));
					SetKeyParameter("@KeyE" + i, Math.Max(b, e));
				}
				// Ordering by all three key columns returns rows in primary-key order.
				stmt.AppendFormat(" ORDER BY [{0}],[{1}],[{2}]", names[0], names[1], names[2]);
			}
			stmt.Append(";");
			return stmt;
		}

		/// <summary>
		/// A bound of the key, as a parameter of the record set's command.
		/// </summary>
		private void SetKeyParameter(string name, long value)
		{
			// A parameter is created once per name on _cmd_rs and kept for later queries; after
			// that only its value changes.
			if (!_cmd_rs.Parameters.Contains(name))
			{
				DbParameter p = _cmd_rs.CreateParameter();
				p.ParameterName = name;
				_cmd_rs.Parameters.Add(p);
			}
			_cmd_rs.Parameters[name].Value = value;
		}

		public class Columns : ColumColletion
		{
			public Columns() : base(NAME, MAX_COLUMNS)
			{
				m_columns[(int)Number.TipoTabela] = new Column(Name.TipoTabela, (int)Number.TipoTabela,
					string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.TipoTabela));
				m_columns[(int)Number.NrTabela] = new Column(Name.NrTabela, (int)Number.NrTabela,
					string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.NrTabela));
				m_columns[(int)Number.NrCampo] = new Column(Name.NrCampo, (int)Number.NrCampo,
					string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.NrCampo));
				m_columns[(int)Number.AI] = new Column(Name.AI, (int)Number.AI,
					string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.AI));
				m_columns[(int)Number.Flags] = new Column(Name.Flags, (int)Number.Flags,
					string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.Flags));
				m_columns[(int)Number.TipoDados] = new Column(Name.TipoDados, (int)Number.TipoDados,
					string.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.TipoDados));
				m_columns[(int)Number.Tabela] = new Column(Name.Tabela, (int)Number.Tabela,
					string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Tabela));
				m_columns[(int)Number.Descricao] = new Column(Name.Descricao, (int)Number.Descricao,
					string.Format("[{0}] NVARCHAR({1})", Name.Descricao, MAXLEN_OBS));

				// The key object and the constraint text list the same three columns in the same
				// order. Changing one without the other makes them disagree.
				m_pKey = new PrimaryKey("PK_" + NAME, new IColumn[] {
					m_columns[(int)Number.TipoTabela], m_columns[(int)Number.NrTabela], m_columns[(int)Number.NrCampo] });
				// The constraint SQL comes from GetStmtCreatePK with ascending sort on the three
				// key columns.
				m_table_constraints = new TableConstraintDefinition(TableBase.GetStmtCreatePK(true, "PK_" + NAME,
					ColumnSortModeEnum.ASC, Name.TipoTabela, Name.NrTabela, Name.NrCampo).ToString());
			}

			/// <summary>
			/// Only PK_ID exists; BuildRecordSetQry compares m_keyEnum, cast to this type, against
			/// it.
			/// </summary>
			public enum KeyEnum { PK_ID }

			public enum Number { TipoTabela, NrTabela, NrCampo, AI, Flags, TipoDados, Tabela, Descricao }

			public struct Name
			{
				public const string TipoTabela = "TipoTabela";
				public const string NrTabela = "NrTabela";
				public const string NrCampo = "NrCampo";
				public const string AI = "AI";
				public const string Flags = "Flags";
				public const string TipoDados = "TipoDados";
				public const string Tabela = "Tabela";
				public const string Descricao = "Descricao";
			}
		}

		public enum Version : short { Last = 0 }
	}
}
