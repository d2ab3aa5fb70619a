/*
 * Holds one MDescontos row, two 16-bit codes and two doubles, as typed fields mirrored in the base
 * m_values array by Number index, with each property setter updating both copies.
 */
using System;

using RALTAREL.DB;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	/// <summary>
	/// Class that represents the record in table MDescontos.
	/// </summary>
	public class MDescontosRec : Record
	{
		#region Fields
		private Int16 m_TpCli;
		private Int16 m_TpArt;
		private Double m_Prct;
		private Double m_Val;
		#endregion Fields

		#region Constructor
		public MDescontosRec(IColumnColletion columns) : base(columns){}

		public MDescontosRec() : base(new MDescontos.Columns()){}

		public MDescontosRec(IRecord rec) : base(rec){}
		#endregion Constructor

		#region Methods
		/// <summary>
		/// Pushes the four typed fields into their array slots so the array reflects the current
		/// field values.
		/// </summary>
		protected override void CopyFromFieldToArray()
		{
			m_values[(int)MDescontos.Columns.Number.TpCli] = m_TpCli;
			m_values[(int)MDescontos.Columns.Number.TpArt] = m_TpArt;
			m_values[(int)MDescontos.Columns.Number.Prct] = m_Prct;
			m_values[(int)MDescontos.Columns.Number.Val] = m_Val;
		}

		protected override void CopyFromArrayToField()
		{
			object obj = null;

			// Rebuilds all four fields from the array, one SetFieldValue call per slot.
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
				case (int)MDescontos.Columns.Number.TpCli:
					// Values are read through ToString and parsed, so a stored 3 of any integral
					// type becomes Int16 3; DBNull or null gives 0, and text that is not a number
					// makes Parse throw.
					m_TpCli = (obj == DBNull.Value) ? (Int16)0 : Int16.Parse(obj.ToString());
					break;
				case (int)MDescontos.Columns.Number.TpArt:
					m_TpArt = (obj == DBNull.Value) ? (Int16)0 : Int16.Parse(obj.ToString());
					break;
				case (int)MDescontos.Columns.Number.Prct:
					// Double.Parse reads the string form of the stored value, e.g. 12.5 gives
					// 12.5; DBNull or null gives 0.
					m_Prct = (obj == DBNull.Value) ? 0 : Double.Parse(obj.ToString());
					break;
				case (int)MDescontos.Columns.Number.Val:
					m_Val = (obj == DBNull.Value) ? 0 : Double.Parse(obj.ToString());
					break;
			}
		}

		public override object Clone()
		{
			return new MDescontosRec(this);
		}
		#endregion Methods

		#region Properties
		public Int16 TpCli
		{
			get
			{
				return this.m_TpCli;
			}
			set
			{
				this.m_TpCli = value;
				m_values[(int)MDescontos.Columns.Number.TpCli] = value;
			}
		}

		public Int16 TpArt
		{
			get
			{
				return this.m_TpArt;
			}
			set
			{
				this.m_TpArt = value;
				m_values[(int)MDescontos.Columns.Number.TpArt] = value;
			}
		}

		public Double Prct
		{
			get
			{
				return this.m_Prct;
			}
			set
			{
				this.m_Prct = value;
				m_values[(int)MDescontos.Columns.Number.Prct] = value;
			}
		}

		public Double Val
		{
			get
			{
				return this.m_Val;
			}
			set
			{
				this.m_Val = value;
				m_values[(int)MDescontos.Columns.Number.Val] = value;
			}
		}
		#endregion Properties
	}
}
