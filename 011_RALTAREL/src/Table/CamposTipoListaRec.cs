/*
 * Holds one CamposTipoLista row as typed fields mirrored in the base m_values array, using the
 * same field/array copy scheme and Number indexing as the other record classes; its Descricao
 * setter also cuts text to 65 characters.
 */
using System;

using RALTAREL.DB;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	/// <summary>
	/// Class that represents the record in table CamposTipoLista.
	/// </summary>
	public class CamposTipoListaRec : Record
	{
		#region Fields
		private Int16 m_NrTabela;
		private byte m_NrCampo;
		private string m_Descricao;
		private byte m_Omissao;
		#endregion Fields

		#region Constructor
		public CamposTipoListaRec(IColumnColletion columns) : base(columns){}

		public CamposTipoListaRec() : base(new CamposTipoLista.Columns()){}

		public CamposTipoListaRec(IRecord rec) : base(rec){}
		#endregion Constructor

		#region Methods
		protected override void CopyFromFieldToArray()
		{
			m_values[(int)CamposTipoLista.Columns.Number.NrTabela] = m_NrTabela;
			m_values[(int)CamposTipoLista.Columns.Number.NrCampo] = m_NrCampo;
			m_values[(int)CamposTipoLista.Columns.Number.Descricao] = m_Descricao;
			m_values[(int)CamposTipoLista.Columns.Number.Omissao] = m_Omissao;
		}

		protected override void CopyFromArrayToField()
		{
			object obj = null;

			// Every slot in m_values is fed through SetFieldValue, so the whole record is rebuilt
			// from the array in column order.
			for (int i=0; i<m_values.Length; i++)
			{
				obj = m_values[i];
				SetFieldValue(i, obj);
			}
		}

		protected override void SetFieldValue(int i, object obj)
		{
			if (obj == null)
				obj = DBNull.Value;

			switch (i)
			{
				case (int)CamposTipoLista.Columns.Number.NrTabela:
					// Numbers are parsed from their string form; DBNull or null yields 0.
					m_NrTabela = (obj == DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
					break;
				case (int)CamposTipoLista.Columns.Number.NrCampo:
					m_NrCampo = (obj == DBNull.Value) ? (byte)0 : byte.Parse(obj.ToString());
					break;
				case (int)CamposTipoLista.Columns.Number.Descricao:
					// Unlike the numeric columns, the description is cast rather than parsed, so
					// the slot must already hold a string; the 65-character limit of the property
					// setter is not applied on this path.
					m_Descricao = (obj == DBNull.Value) ? null : (string)obj;
					break;
				case (int)CamposTipoLista.Columns.Number.Omissao:
					m_Omissao = (obj == DBNull.Value) ? (byte)0 : byte.Parse(obj.ToString());
					break;
			}
		}

		public override object Clone()
		{
			return new CamposTipoListaRec(this);
		}
		#endregion Methods

		#region Properties
		public short NrTabela
		{
			get
			{
				return this.m_NrTabela;
			}
			set
			{
				this.m_NrTabela = value;
				m_values[(int)CamposTipoLista.Columns.Number.NrTabela] = value;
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
				m_values[(int)CamposTipoLista.Columns.Number.NrCampo] = value;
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
				// Example: a 70-character value keeps its first 65 characters; null and shorter
				// strings pass unchanged, and the cut text is what goes into both the field and
				// m_values.
				const int descLen = 65;
				if (value != null && value.Length > descLen)	
					value = value.Substring(0, descLen);	// Force max
				
				this.m_Descricao = value;
				m_values[(int)CamposTipoLista.Columns.Number.Descricao] = value;
			}
		}

		public byte Omissao
		{
			get
			{
				return this.m_Omissao;
			}
			set
			{
				this.m_Omissao = value;
				m_values[(int)CamposTipoLista.Columns.Number.Omissao] = value;
			}
		}
		#endregion Properties
	}
}
