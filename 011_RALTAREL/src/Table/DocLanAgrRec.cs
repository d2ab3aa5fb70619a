/*
 * Holds one row of the DocLanAgr table as typed fields kept in step with the base class's value
 * array m_values. Loading fills m_values, and CopyFromArrayToField then pushes each slot through
 * SetFieldValue into the fields. Each property setter writes both the field and its slot, so
 * either side can be read. Quantities are rounded to the quantity decimal count, and the
 * regularised quantities are capped at the absolute value of their totals. The open amounts are
 * the differences between each total and its regularised part.
 */
using System;
using System.Data.SqlServerCe;
using RALTAREL.DB;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	public class DocLanAgrRec : Record
	{
		#region Atributos
		private long m_AI_Agr;
		private long m_AI_Lan;
		private double m_Qtd;
		private long m_QtdA;
		private short m_TpMov;
		private double m_QtdBonus;
		private double m_QtdReg;
		private long m_QtdAReg;
		#endregion atributos

		#region Construtores
		public DocLanAgrRec(IColumnColletion columns) :
			base(columns)
		{
		}
		/// <summary>
		/// Builds its own column collection when none is supplied.
		/// </summary>
		public DocLanAgrRec()
			: base(new DocLanAgr.Columns())
		{
		}
		public DocLanAgrRec(IRecord rec)
			: base(rec)
		{
		}
		#endregion Construtores

		#region Inherited Meths
		/// <summary>
		/// Writes every field into the slot indexed by its column number, for when the fields are
		/// current and the array must follow.
		/// </summary>
		protected override void CopyFromFieldToArray()
		{
            m_values[(int)DocLanAgr.Columns.Number.AI_Agr] = m_AI_Agr;
            m_values[(int)DocLanAgr.Columns.Number.AI_Lan] = m_AI_Lan;
            m_values[(int)DocLanAgr.Columns.Number.Qtd] = m_Qtd;
            m_values[(int)DocLanAgr.Columns.Number.QtdA] = m_QtdA;
            m_values[(int)DocLanAgr.Columns.Number.TpMov] = m_TpMov;
            m_values[(int)DocLanAgr.Columns.Number.QtdBonus] = m_QtdBonus;
            m_values[(int)DocLanAgr.Columns.Number.QtdReg] = m_QtdReg;
            m_values[(int)DocLanAgr.Columns.Number.QtdAReg] = m_QtdAReg;
		}

		/// <summary>
		/// Visits the slots in index order, so the fields are set in the order of
		/// DocLanAgr.Columns.Number.
		/// </summary>
		protected override void CopyFromArrayToField()
		{
			object obj;
            for (int i = 0; i < m_values.Length; i++)
			{
                obj = m_values[i];
				SetFieldValue(i, obj);
			}
		}

		/// <summary>
		/// A null value is treated like DBNull and becomes zero. Any other value is turned into
		/// text and parsed into the field's type, so a stored 3 becomes 3L for the long columns.
		/// </summary>
		protected override void SetFieldValue(int i, object obj)
		{
			if (obj == null)
				obj = DBNull.Value;

			switch ((DocLanAgr.Columns.Number)i)
			{
                case DocLanAgr.Columns.Number.AI_Agr:
                    // Keys and bulk quantities are written straight to their fields, skipping the
                    // property setters and their change notification.
                    m_AI_Agr = obj == DBNull.Value ? 0 : long.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.AI_Lan:
                    m_AI_Lan = obj == DBNull.Value ? 0 : long.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.Qtd:
					this.Qtd = obj == DBNull.Value ? 0 : double.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.QtdA:
                    m_QtdA = obj == DBNull.Value ? 0 : long.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.TpMov:
                    m_TpMov = obj == DBNull.Value ? (short)0 : short.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.QtdBonus:
                    m_QtdBonus = obj == DBNull.Value ? 0 : double.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.QtdReg:
					// Goes through the property so the regularised quantity is capped at the
					// quantity; Qtd must be loaded first for the cap to use the right quantity.
					this.QtdReg = obj == DBNull.Value ? 0 : double.Parse(obj.ToString());
					break;
                case DocLanAgr.Columns.Number.QtdAReg:
                    m_QtdAReg = obj == DBNull.Value ? 0 : long.Parse(obj.ToString());
					break;
			}
		}

		/// <summary>
		/// Copies through the constructor that takes an IRecord.
		/// </summary>
		public override object Clone()
		{
			return new DocLanAgrRec(this);
		}
		#endregion Inherited Meths

		#region Properties
		/// <summary>
		/// Agregado
		/// </summary>
		public long AI_Agr
		{
			get { return m_AI_Agr; }
			set
			{
				OnPropertyChanged("AI_Agr", ref m_AI_Agr, ref value);
                m_values[(int)DocLanAgr.Columns.Number.AI_Agr] = value;
			}
		}
		/// <summary>
		/// Artigo/Lote
		/// </summary>
		public long AI_Lan
		{
			get { return m_AI_Lan; }
			set
			{
				OnPropertyChanged("AI_Lan", ref m_AI_Lan, ref value);
                m_values[(int)DocLanAgr.Columns.Number.AI_Lan] = value;
			}
		}
		/// <summary>
		/// Quantidade
		/// </summary>
		public double Qtd
		{
			// Rounds on read as well as on write, to the number of decimals Numbers keeps for
			// quantities.
			get { return Numbers.Round(m_Qtd, Numbers.NrDecimaisEnum.Qtd); }
			set
			{
				value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);
				OnPropertyChanged("Qtd", ref m_Qtd, ref value);
                m_values[(int)DocLanAgr.Columns.Number.Qtd] = value;
			}
		}
		/// <summary>
		/// Quantidade Bruta
		/// </summary>
		public long QtdA
		{
			get { return m_QtdA; }
			set
			{
				OnPropertyChanged("QtdA", ref m_QtdA, ref value);
                m_values[(int)DocLanAgr.Columns.Number.QtdA] = value;
			}
		}
		/// <summary>
		/// Tipo de movimento
		/// </summary>
		public short TpMov
		{
			get { return m_TpMov; }
			set
			{
				OnPropertyChanged("TpMov", ref m_TpMov, ref value);
                m_values[(int)DocLanAgr.Columns.Number.TpMov] = value;
			}
		}
		/// <summary>
		/// Quantidade Bonus
		/// </summary>
		public double QtdBonus
		{
			get { return Numbers.Round(m_QtdBonus, Numbers.NrDecimaisEnum.Qtd); }
			set
			{
				value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);
				OnPropertyChanged("QtdBonus", ref m_QtdBonus, ref value);
                m_values[(int)DocLanAgr.Columns.Number.QtdBonus] = value;
			}
		}
		/// <summary>
		/// Quantidade regularizada
		/// </summary>
		public double QtdReg
		{
			// Never more than the quantity at the time it is set.
			get { return m_QtdReg; }
			set
			{
				// Caps at the quantity: with Qtd 10, setting 12 stores 10.
				if (value > Math.Abs(Qtd))
					value = Math.Abs(Qtd);
				OnPropertyChanged("QtdReg", ref m_QtdReg, ref value);
                m_values[(int)DocLanAgr.Columns.Number.QtdReg] = value;
			}
		}
		/// <summary>
		/// Quantidade bruta regularizada
		/// </summary>
		public long QtdAReg
		{
			get { return m_QtdAReg; }
			set
			{
				// Caps the value at the absolute bulk quantity: with QtdA -5, setting 7 stores 5.
				// Values below the cap, negatives included, pass unchanged.
				if (value > Math.Abs(m_QtdA))
                    value = Math.Abs(m_QtdA);
				OnPropertyChanged("QtdAReg", ref m_QtdAReg, ref value);
                m_values[(int)DocLanAgr.Columns.Number.QtdAReg] = value;
			}
		}
        /// <summary>
        /// Quantidade liquida em aberto
        /// </summary>
        public double QtdEmAberto { get { return Math.Abs(m_Qtd - m_QtdReg); } }
        /// <summary>
        /// Quantidade bruta em aberto
        /// </summary>
        public long QtdAEmAberto { get { return Math.Abs(m_QtdA - m_QtdAReg); } }
		#endregion Properties

        #region Regularizacao
        /// <summary>
        /// True when any net quantity is still open. QtdEmAberto is the absolute difference of the
        /// raw fields, so Qtd 10 and QtdReg 4 give 6 and this returns true. Equal values give 0 and
        /// false.
        /// </summary>
        public bool HasQtdEmAberto()
        {
            return QtdEmAberto>0;
        }
        /// <summary>
        /// Same test for the bulk quantity: QtdA 8 and QtdAReg 8 give 0 and false, while QtdA 8 and
        /// QtdAReg 3 give 5 and true.
        /// </summary>
        public bool HasQtdAEmAberto()
        {
            return QtdAEmAberto > 0;
        }
        #endregion Regularizacao
	}
}
