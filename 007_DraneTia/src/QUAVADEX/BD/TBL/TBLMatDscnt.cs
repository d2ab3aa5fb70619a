/*
 * Describes the discount matrix table. Init builds the four Field definitions with their column
 * names, SQL types and DDL fragments, then registers parameters and resets the values. TpCli and
 * TpArt together form the primary key, so each client type and article type pair has one row. The
 * nested Record reads and writes a row through IDataRecordEx by ECol position, while the outer
 * properties work on the Fields buffer; ECol order is the index for both.
 */
using System;
using System.Data;

namespace QUAVADEX.BD.TBL
{
	/// <summary>
	/// Matriz de descontos (TBL_MatDscnt): desconto em percentagem (Prct) ou valor (Val) por tipo de cliente e tipo de artigo.
	/// </summary>
	public class TBLMatDscnt : TBLBase
	{
		/// <summary>
		/// Passed to the base as the column count; it matches the four ECol members used as Fields
		/// indexes.
		/// </summary>
		private const int MAX_COLUMNS = 4;
		public const string NAME = "TBL_MatDscnt";
		public const string IX_PK = "PK_TBL_MatDscnt";

		public class Record : IRecord
		{
			IDataRecordEx m_r;
			public Record(IDataRecordEx r) { m_r = r; }
			public short TpCli
			{
				// DBNull reads as 0, so a null column and a stored 0 look the same.
				get { object v = m_r[(int)ECol.TpCli]; return v != DBNull.Value ? Convert.ToInt16(v) : (short)0; }
				set { m_r.SetValue((int)ECol.TpCli, value); }
			}
			public short TpArt
			{
				get { object v = m_r[(int)ECol.TpArt]; return v != DBNull.Value ? Convert.ToInt16(v) : (short)0; }
				set { m_r.SetValue((int)ECol.TpArt, value); }
			}
			public decimal Prct
			{
				get { object v = m_r[(int)ECol.Prct]; return v != DBNull.Value ? Convert.ToDecimal(v) : 0; }
				set { m_r.SetValue((int)ECol.Prct, value); }
			}
			public decimal Val
			{
				get { object v = m_r[(int)ECol.Val]; return v != DBNull.Value ? Convert.ToDecimal(v) : 0; }
				set { m_r.SetValue((int)ECol.Val, value); }
			}
		}

		public class Col
		{
			public const string TpCli = "TpCli";
			public const string TpArt = "TpArt";
			public const string Prct = "Prct";
			public const string Val = "Val";
		}

		public enum ECol : int { TpCli, TpArt, Prct, Val };

		public TBLMatDscnt() : base(NAME, MAX_COLUMNS) { }
		/// <summary>
		/// Only this constructor calls Init; with the other one, the Fields entries stay unset
		/// until Init is called.
		/// </summary>
		public TBLMatDscnt(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

		public override void Init(BD_Base db)
		{
			m_db = db;

			Field f = new Field(Col.TpCli, "TBL_MatDscntTpCli", SqlDbType.SmallInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
			Fields[(int)ECol.TpCli] = f;

			f = new Field(Col.TpArt, "TBL_MatDscntTpArt", SqlDbType.SmallInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
			Fields[(int)ECol.TpArt] = f;

			f = new Field(Col.Prct, "TBL_MatDscntPrct", SqlDbType.Decimal);
			// Prct keeps six decimals and Val four; both default to 0 and cannot be null.
			f.ExtensiveType = string.Format("{0} NUMERIC(18,6) NOT NULL DEFAULT '0'", f.Name);
			Fields[(int)ECol.Prct] = f;

			f = new Field(Col.Val, "TBL_MatDscntVal", SqlDbType.Decimal);
			f.ExtensiveType = string.Format("{0} NUMERIC(18,4) NOT NULL DEFAULT '0'", f.Name);
			Fields[(int)ECol.Val] = f;

			AddParameters();
			ResetFields();
		}

		public override void ResetFields()
		{
			// The typed setters store a boxed short or decimal, which the getters' direct unboxing
			// casts require.
			TpCli = 0;
			TpArt = 0;
			Prct = 0;
			Val = 0;
		}

		#region Table Fields
		public short TpCli
		{
			get { return (short)Fields[(int)ECol.TpCli].Value; }
			set { Fields[(int)ECol.TpCli].Value = value; }
		}
		public short TpArt
		{
			get { return (short)Fields[(int)ECol.TpArt].Value; }
			set { Fields[(int)ECol.TpArt].Value = value; }
		}
		public decimal Prct
		{
			get { return (decimal)Fields[(int)ECol.Prct].Value; }
			set { Fields[(int)ECol.Prct].Value = value; }
		}
		public decimal Val
		{
			get { return (decimal)Fields[(int)ECol.Val].Value; }
			set { Fields[(int)ECol.Val].Value = value; }
		}
		#endregion

		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
			// This table needs no version-specific change, so it always reports success.
			return true;
		}
	}
}
