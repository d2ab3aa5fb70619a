/*
 * Holds one row of the TBL_CDU table as eight typed fields and converts it to and from the
 * positional object arrays used by the record layer. SetValues fills the fields from an array
 * ordered by CDU.Column.Number, and GetValues writes them back in that same order. Copy, Clone and
 * Equals each work field by field. A new column therefore needs an entry in each of these methods
 * and in FieldCount.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;


namespace RALTAREL.BD.TBL
{
	public class CDURec : TableRecord
	{

		private byte m_TipoTabela = 0;

		public byte TipoTabela
		{
			get { return m_TipoTabela; }
			set { m_TipoTabela = value; }
		}

		private short m_NrTabela = 0;

		public short NrTabela
		{
			get { return m_NrTabela; }
			set { m_NrTabela = value; }
		}

		private byte m_NrCampo = 0;

		public byte NrCampo
		{
			get { return m_NrCampo; }
			set { m_NrCampo = value; }
		}

		private short m_AI = 0;

		public short AI
		{
			get { return m_AI; }
			set { m_AI = value; }
		}

		private byte m_Flags = 0;

		public byte Flags
		{
			get { return m_Flags; }
			set { m_Flags = value; }
		}

		private byte m_TipoDados = 0;

		public byte TipoDados
		{
			get { return m_TipoDados; }
			set { m_TipoDados = value; }
		}

		private short m_Tabela = 0;

		public short Tabela
		{
			get { return m_Tabela; }
			set { m_Tabela = value; }
		}

		private string m_Descricao = null;

		public string Descricao
		{
			get { return m_Descricao; }
			set { m_Descricao = value; }
		}

			

		public CDURec() : base() { }

		
		public CDURec(SqlCeUpdatableRecord rec) : base()
		{
			SetValues(rec);
		}

		
		/// <summary>
		/// Copy constructor; Clone relies on it to return a separate record holding the same field
		/// values.
		/// </summary>
		public CDURec(CDURec rec)
		{
			Copy(rec);
		}


		#region IDataRecord Members

		public override void Copy(object another)
		{
			CDURec rec = (another as CDURec);

			this.m_TipoTabela = rec.TipoTabela;
			this.m_NrTabela = rec.NrTabela;
			this.m_NrCampo = rec.NrCampo;
			this.m_AI = rec.AI;
			this.m_Flags = rec.Flags;
			this.m_TipoDados = rec.TipoDados;
			this.m_Tabela = rec.Tabela;
			this.m_Descricao = rec.Descricao;

		}

		/// <summary>
		/// The array position decides the column: index i is cast to CDU.Column.Number, and
		/// positions without a matching case are ignored. A null or DBNull entry becomes 0, or null
		/// for Descricao. Numbers go through ToString and Parse, so 300 in a byte column throws
		/// OverflowException and non-numeric text throws FormatException. The return value is
		/// FieldCount, 8, whatever the array length.
		/// </summary>
		public override int SetValues(object[] rec)
		{

			object obj = null;

			for (int i = 0; i < rec.Length; i++)
			{

				obj = rec[i];
				if (obj == null)
				{
					obj = DBNull.Value;
				}

				switch ((RALTAREL.BD.TBL.CDU.Column.Number)i)
				{

					case CDU.Column.Number.TipoTabela:
						m_TipoTabela = obj == DBNull.Value ? (byte)0 : Byte.Parse(obj.ToString());
						break;

					case CDU.Column.Number.NrTabela:
						m_NrTabela = obj == DBNull.Value ? (short)0 : short.Parse(obj.ToString());
						break;

					case CDU.Column.Number.NrCampo:
						m_NrCampo = obj == DBNull.Value ? (byte)0 : Byte.Parse(obj.ToString());
						break;

					case CDU.Column.Number.AI:
						m_AI = obj == DBNull.Value ? (short)0 : short.Parse(obj.ToString());
						break;

					case CDU.Column.Number.Flags:
						m_Flags = obj == DBNull.Value ? (byte)0 : Byte.Parse(obj.ToString());
						break;

					case CDU.Column.Number.TipoDados:
						m_TipoDados = obj == DBNull.Value ? (byte)0 : Byte.Parse(obj.ToString());
						break;

					case CDU.Column.Number.Tabela:
						m_Tabela = obj == DBNull.Value ? (short)0 : short.Parse(obj.ToString());
						break;

					case CDU.Column.Number.Descricao:
						// Descricao is cast rather than parsed, so the entry must already be a
						// string.
						m_Descricao = obj == DBNull.Value ? null : (string)obj;
						break;
				}
			}
			return this.FieldCount;
		}

		/// <summary>
		/// Must match the number of columns handled in SetValues and GetValues, because GetValues
		/// sizes its array with it.
		/// </summary>
		public override int FieldCount
		{
			get { return 8; }
			protected set { ; }
		}

		public override string TableName
		{
			get { return "TBL_CDU"; }
			protected set { ; }
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Builds the array in column-number order, the inverse of SetValues; an unset Descricao is
		/// stored as null, not DBNull.
		/// </summary>
		public override object[] GetValues()
		{
			object[] rec = new object[this.FieldCount];

			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.TipoTabela] = m_TipoTabela;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.NrTabela] = m_NrTabela;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.NrCampo] = m_NrCampo;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.AI] = m_AI;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.Flags] = m_Flags;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.TipoDados] = m_TipoDados;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.Tabela] = m_Tabela;
			rec[(int)RALTAREL.BD.TBL.CDU.Column.Number.Descricao] = m_Descricao;

			return rec;
		}

		public override object Clone()
		{ 
			return new CDURec(this);
		}

		public override bool Equals(ITableRecord other)
		{
			CDURec rec = other as CDURec;

			Trace.Assert(rec != null, "CDURec.Equals:A comparação deve ser com objectos do mesmo tipo.");

			// Every field must match; Descricao uses string equality, so two null descriptions
			// count as equal.
			bool retval = (this.m_TipoTabela == rec.TipoTabela &&		
						this.m_NrTabela == rec.NrTabela &&		
						this.m_NrCampo == rec.NrCampo &&		
						this.m_AI == rec.AI &&		
						this.m_Flags == rec.Flags &&		
						this.m_TipoDados == rec.TipoDados &&		
						this.m_Tabela == rec.Tabela &&		
						this.m_Descricao == rec.Descricao);
					

			return retval;
		}


		#endregion

		#region IComparable Members

		public override int CompareTo(object obj)
		{
			
			return 0;
		}

		#endregion
	}
}
