using System;

namespace RALTAREL.Table
{
	/// <summary>
	/// Registo da Config
	/// </summary>
	public class ConfigRec : Record
	{
		/// <summary>
		/// ConfigRec Construtor
		/// </summary>
		/// <param name="columns">Colunas da tabela ConfigRec</param>
		public ConfigRec(IColumnColletion columns)
			: base(columns)
		{
		}
		/// <summary>
		/// ConfigRec Construtor
		/// </summary>
		public ConfigRec()
			: base(new Config.Columns())
		{
		}
		/// <summary>
		/// ConfigRec Copy Construtor
		/// </summary>
		public ConfigRec(IRecord rec)
			: base(rec)
		{
		}

		#region Vars
		private long m_Familia;
		private long m_SubFamilia;
		private long m_Registo;
		private long m_Detalhe;
		private string m_Dados;
		#endregion

		/// <summary>
		/// Copia os valores dos campos para o array de valores.
		/// </summary>
		protected override void CopyFromFieldToArray()
		{
			m_values[(int)Config.Columns.Number.Familia] = m_Familia;
			m_values[(int)Config.Columns.Number.SubFamilia] = m_SubFamilia;
			m_values[(int)Config.Columns.Number.Registo] = m_Registo;
			m_values[(int)Config.Columns.Number.Detalhe] = m_Detalhe;
			m_values[(int)Config.Columns.Number.Dados] = m_Dados;
		}
		/// <summary>
		/// Copia os valores do array de valores para os campos.
		/// </summary>
		protected override void CopyFromArrayToField()
		{
			object value = null;
			// Goes through every slot of m_values in order, so each column index must map to a
			// case in SetFieldValue.
			for (int idx = 0; idx < m_values.Length; ++idx)
			{
				value = m_values[idx];
				SetFieldValue(idx, value);
			}
		}
		/// <summary>
		/// Copia um dado valor para o campo correspondente.
		/// </summary>
		/// <param name="i">Índice da coluna</param>
		/// <param name="obj">Valor a colocar no campo</param>
		protected override void SetFieldValue(int i, object obj)
		{
			if(obj == null)
				obj = DBNull.Value;
			
			// An index outside the known columns matches no case and is ignored.
			switch ( (Config.Columns.Number)i )
			{
				case Config.Columns.Number.Familia:
					// Null becomes DBNull first, so a missing value gives 0 here, while any other
					// text that is not a whole number makes Int64.Parse throw.
					m_Familia = (obj == DBNull.Value) ? 0 : Int64.Parse(obj.ToString());
					break;
				case Config.Columns.Number.SubFamilia:
					m_SubFamilia = (obj == DBNull.Value) ? 0 : Int64.Parse(obj.ToString());
					break;
				case Config.Columns.Number.Registo:
					m_Registo = (obj == DBNull.Value) ? 0 : Int64.Parse(obj.ToString());
					break;
				case Config.Columns.Number.Detalhe:
					m_Detalhe = (obj == DBNull.Value) ? 0 : Int64.Parse(obj.ToString());
					break;
				case Config.Columns.Number.Dados:
					// Unlike the numeric columns, a DBNull here gives null rather than an empty
					// string.
					m_Dados = (obj == DBNull.Value) ? null : obj.ToString();
					break;
			}
		}

		/// <summary>
		/// Clona o record
		/// </summary>
		/// <returns>Objecto com os valores do record</returns>
		public override Object Clone()
		{
			// Goes through the copy constructor, so the clone's values come from the IRecord base.
			return new ConfigRec(this);
		}
		
		/// <summary>
		/// Reads and writes the Familia column even though it is named Tabela.
		/// </summary>
		public long Tabela
		{
			get { return m_Familia; }
			// Both the field and m_values are written, so the two stay in step without a later
			// CopyFromFieldToArray.
			set {
				m_Familia = value;
				m_values[(int)Config.Columns.Number.Familia] = value;
			}
		}

		public long SubFamilia
		{
			get { return m_SubFamilia; }
			set {
				m_SubFamilia = value;
				m_values[(int)Config.Columns.Number.SubFamilia] = value;
			}
		}

		public long Registo
		{
			get { return m_Registo; }
			set {
				m_Registo = value;
				m_values[(int)Config.Columns.Number.Registo] = value;
			}
		}

		public long Detalhe
		{
			get { return m_Detalhe; }
			set {
				m_Detalhe = value;
				m_values[(int)Config.Columns.Number.Detalhe] = value;
			}
		}

		public string Dados
		{
			get { return m_Dados; }
			set {
				m_Dados = value;
				m_values[(int)Config.Columns.Number.Dados] = value;
			}
		}

	}
}
