/*
 * Holds one row of the CDU table as typed fields mirrored in the base m_values array, indexed by
 * CDU.Columns.Number. CopyFromFieldToArray pushes the fields into the array, CopyFromArrayToField
 * pulls every array slot back through SetFieldValue, and each property setter writes both sides so
 * the two copies stay in step. Obrigatorio and SetObrigatorio treat position 0 of Flags as a
 * separate yes/no value.
 */
using System;

using RALTAREL.DB;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	/// <summary>
	/// Class that represents the record in table CDU.
	/// </summary>
	public class CDURec : Record
	{
		#region Fields
		private byte m_TipoTabela;
		private short m_NrTabela;
		private byte m_NrCampo;
		private short m_AI;
		private byte m_Flags;
		private byte m_TipoDados;
		private short m_Tabela;
		private string m_Descricao;
		#endregion Fields

		#region Constructor
		public CDURec(IColumnColletion columns) : base(columns){}

		public CDURec() : base(new CDU.Columns()){}

		public CDURec(IRecord rec) : base(rec){}
		#endregion Constructor

		#region Methods
		/// <summary>
		/// Writes each typed field into its slot; the slot index comes from the Number enum, so a
		/// new column needs both a line here and a case in SetFieldValue.
		/// </summary>
		protected override void CopyFromFieldToArray()
		{
			m_values[(int)CDU.Columns.Number.TipoTabela] = m_TipoTabela;
			m_values[(int)CDU.Columns.Number.NrTabela] = m_NrTabela;
			m_values[(int)CDU.Columns.Number.NrCampo] = m_NrCampo;
			m_values[(int)CDU.Columns.Number.AI] = m_AI;
			m_values[(int)CDU.Columns.Number.Flags] = m_Flags;
			m_values[(int)CDU.Columns.Number.TipoDados] = m_TipoDados;
			m_values[(int)CDU.Columns.Number.Tabela] = m_Tabela;
			m_values[(int)CDU.Columns.Number.Descricao] = m_Descricao;
		}

		protected override void CopyFromArrayToField()
		{
			object obj = null;

			// Walks every slot, so the array length set by the column collection decides how many
			// columns are converted; an index with no matching case below is ignored.
			for (int i=0; i<m_values.Length; i++)
			{
				obj = m_values[i];
				SetFieldValue(i, obj);
			}
		}

		protected override void SetFieldValue(int i, object obj)
		{
			// Null is folded into DBNull so that one check in each case covers both missing forms.
			if (obj == null)
				obj = DBNull.Value;

			switch (i)
			{
				case (int)CDU.Columns.Number.TipoTabela:
					// Numeric values are converted through their string form, so any stored type
					// whose ToString gives digits is accepted, e.g. a long 7 becomes "7" and then
					// byte 7; a value above 255 here makes byte.Parse throw OverflowException.
					m_TipoTabela = (obj == DBNull.Value) ? (byte)0 : byte.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.NrTabela:
					m_NrTabela = (obj == DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.NrCampo:
					m_NrCampo = (obj == DBNull.Value) ? (byte)0 : byte.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.AI:
					m_AI = (obj == DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.Flags:
					m_Flags = (obj == DBNull.Value)? (byte)0 : byte.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.TipoDados:
					m_TipoDados = (obj == DBNull.Value) ? (byte)0 : byte.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.Tabela:
					m_Tabela = (obj == DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
					break;
				case (int)CDU.Columns.Number.Descricao:
					// DBNull or null gives a null description rather than an empty string.
					m_Descricao = (obj == DBNull.Value) ? null : obj.ToString();
					break;
			}
		}

		public override object Clone()
		{
			// Clone goes through the IRecord constructor, which hands this record to the base.
			return new CDURec(this);
		}
		#endregion Methods

		#region Properties
		public byte TipoTabela
		{
			get
			{
				return this.m_TipoTabela;
			}
			set
			{
				this.m_TipoTabela = value;
				m_values[(int)CDU.Columns.Number.TipoTabela] = value;
			}
		}

		public short NrTabela
		{
			get
			{
				return this.m_NrTabela;
			}
			set
			{
				this.m_NrTabela = value;
				m_values[(int)CDU.Columns.Number.NrTabela] = value;
			}
		}

		public byte NrCampo
		{
			get
			{
				return this.m_NrCampo;
			}
			set
			{
				this.m_NrCampo = value;
				m_values[(int)CDU.Columns.Number.NrCampo] = value;
			}
		}
		
		public short AI
		{
			get
			{
				return this.m_AI;
			}
			set
			{
				this.m_AI = value;
				m_values[(int)CDU.Columns.Number.AI] = value;
			}
		}

		public byte Flags
		{
			get
			{
				return this.m_Flags;
			}
			set
			{
				this.m_Flags = value;
				m_values[(int)CDU.Columns.Number.Flags] = value;
			}
		}

		public byte TipoDados
		{
			get
			{
				return this.m_TipoDados;
			}
			set
			{
				this.m_TipoDados = value;
				m_values[(int)CDU.Columns.Number.TipoDados] = value;
			}
		}

		public short Tabela
		{
			get
			{
				return this.m_Tabela;
			}
			set
			{
				this.m_Tabela = value;
				m_values[(int)CDU.Columns.Number.Tabela] = value;
			}
		}

		public string Descricao
		{
			get
			{
				return this.m_Descricao;
			}
			set
			{
				this.m_Descricao = value;
				m_values[(int)CDU.Columns.Number.Descricao] = value;
			}
		}

		/// <summary>
		/// Tests position 0 of Flags through BitManipulation.GetBit; the other bits of Flags are
		/// not looked at.
		/// </summary>
		public bool Obrigatorio()
		{
			return BitManipulation.GetBit((UInt16)m_Flags, 0);
		}

		/// <summary>
		/// Works on a 16-bit copy of Flags, changes only position 0, and hands the whole mask to
		/// the base SetValue for the Flags column instead of assigning m_Flags directly.
		/// </summary>
		public void SetObrigatorio(Boolean on)
		{
			UInt16 flags = m_Flags;

			BitManipulation.SetBit(ref flags, 0, on);
			SetValue((int)CDU.Columns.Number.Flags, (Int16) flags);
		}
		#endregion Properties
	}
}
