/*
 * Holds one document line as typed fields mirrored into m_values, indexed by
 * DocLan.Columns.Number. The quantity and price setters keep derived state in step by recomputing
 * Pendente and raising notices for the computed TotalB, TotalL, QtdEmAberto and QtdAEmAberto,
 * which have no setters. Loading runs every column through SetFieldValue, then re-applies the
 * stored Pendente, because the quantity setters overwrite it on the way. SetPrecoValido lets an
 * attached handler set the net unit price, the gross price and the discount together.
 */
using System;
using RALTAREL.Util;

namespace RALTAREL.Table
{
    public class DocLanRec : Record
    {
        #region Constructors
        public DocLanRec(IColumnColletion columns) : base(columns)
        {
        }
        public DocLanRec() : base(new DocLan.Columns())
        {
        }

        /// <summary>
        /// Copies the columns through the base constructor. When the source is a DocLanRec, it also
        /// copies the price handler and the two logistics properties, which have no column slot and
        /// would otherwise be missing from a Clone.
        /// </summary>
        public DocLanRec(IRecord rec) : base(rec)
        {
            DocLanRec recSrc = rec as DocLanRec;
            if (recSrc != null)
            {
                HndGetPrecoValido = recSrc.HndGetPrecoValido;
                CodUniLogistica = recSrc.CodUniLogistica;
                QtdLogistica = recSrc.QtdLogistica;
            }
        }
        #endregion // Constructors

        #region Mapping fields <-> values

        /// <summary>
        /// Writes the raw fields into their slots without running setters. This is the only place
        /// AI_Lan reaches m_values, since its setter does not write there.
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            m_values[(int)DocLan.Columns.Number.AI_Lan] = m_AI_Lan;
            m_values[(int)DocLan.Columns.Number.AI_Doc] = m_AI_Doc;
            m_values[(int)DocLan.Columns.Number.AI_Art] = m_AI_Art;
            m_values[(int)DocLan.Columns.Number.Qtd] = m_Qtd;
            m_values[(int)DocLan.Columns.Number.QtdA] = m_QtdA;
            m_values[(int)DocLan.Columns.Number.UniB] = m_UniB;
            m_values[(int)DocLan.Columns.Number.UniL] = m_UniL;
            m_values[(int)DocLan.Columns.Number.Descnt] = m_Descnt;
            m_values[(int)DocLan.Columns.Number.TxIVA] = m_TxIVA;
            m_values[(int)DocLan.Columns.Number.Obs] = m_Obs;
            m_values[(int)DocLan.Columns.Number.MovStock] = m_MovStock;
            m_values[(int)DocLan.Columns.Number.QtdBonus] = m_QtdBonus;
            m_values[(int)DocLan.Columns.Number.Pendente] = m_Pendente;
            m_values[(int)DocLan.Columns.Number.MRegF] = m_MRegF;
            m_values[(int)DocLan.Columns.Number.QtdReg] = m_QtdReg;
            m_values[(int)DocLan.Columns.Number.QtdAReg] = m_QtdAReg;
            m_values[(int)DocLan.Columns.Number.TransfDe] = m_TransfDe;
            m_values[(int)DocLan.Columns.Number.NrLan] = m_NrLan;
        }

        /// <summary>
        /// Runs each slot through the setters in index order. The setters for Qtd, QtdReg and MRegF
        /// recompute m_Pendente from the quantities but leave the Pendente slot untouched. The
        /// final call therefore restores the Pendente value that was actually stored.
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            object value = null;
            for ( int i = 0; i < m_values.Length; i++ )
            {
                value = m_values[i];
                SetFieldValue(i, value);
            }

            SetFieldValue((int)DocLan.Columns.Number.Pendente, m_values[(int)DocLan.Columns.Number.Pendente]);
        }

        /// <summary>
        /// Null and DBNull both become zero, false or null. Numbers are parsed from their text, so
        /// QtdA, QtdAReg and the other long columns throw FormatException on text with decimals
        /// such as "2.5".
        /// </summary>
        protected override void SetFieldValue(int i, object obj)
        {
            if (obj == null)
                obj = System.DBNull.Value;

            switch ((DocLan.Columns.Number)i)
            {
                case DocLan.Columns.Number.AI_Lan:
                    this.AI_Lan = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.AI_Doc:
                    this.AI_Doc = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.AI_Art:
                    this.AI_Art = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.Qtd:
                    // Setting Qtd here also recomputes m_Pendente, which is why
                    // CopyFromArrayToField re-applies Pendente at its end.
                    this.Qtd = (obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString()));
                    break;
                case DocLan.Columns.Number.QtdA:
                    this.QtdA = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.UniB:
                    this.UniB = (obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString()));
                    break;
                case DocLan.Columns.Number.UniL:
                    this.UniL = (obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString()));
                    break;
                case DocLan.Columns.Number.Descnt:
                    // Writes m_Descnt directly and skips the setter's scaling. A stored 50
                    // therefore stays 50 (0.50%) instead of becoming 5000, and the slot already
                    // holds that value.
                    m_Descnt = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.TxIVA:
                    this.TxIVA = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.Obs:
                    this.Obs = obj == System.DBNull.Value ? null : obj.ToString();
                    break;
                case DocLan.Columns.Number.MovStock:
                    // Convert.ToBoolean takes the boxed value as it is, so a bool, a number
                    // (non-zero is true) or the text "True" or "False" is accepted.
                    this.MovStock = (obj == System.DBNull.Value ? false : Convert.ToBoolean(obj));
                    break;
                case DocLan.Columns.Number.QtdBonus:
                    this.QtdBonus = (obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString()));
                    break;
                case DocLan.Columns.Number.Pendente:
                    this.Pendente = (obj == System.DBNull.Value ? false : Convert.ToBoolean(obj));
                    break;
                case DocLan.Columns.Number.MRegF:
                    this.MRegF = (obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString()));
                    break;
                case DocLan.Columns.Number.QtdReg:
                    this.QtdReg = (obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString()));
                    break;
                case DocLan.Columns.Number.QtdAReg:
                    this.QtdAReg = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.TransfDe:
                    this.TransfDe = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case DocLan.Columns.Number.NrLan:
                    this.NrLan = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
            }
        }
        #endregion Mapping fields <-> values

        #region IRecord
        /// <summary>
        /// Goes through the copy constructor, so the price handler and the logistics values come
        /// along.
        /// </summary>
        public override object Clone()
        {
            return new DocLanRec(this);
        }
        #endregion // IRecord

        #region Forms Mapping
        // Is not necessary to put microframework "setter overhead"
        // on fields that will be used only in DocRow.CopyFrom

        private long m_AI_Lan;
        public long AI_Lan
        {
            get { return m_AI_Lan; }
            set
            {
                // Assigns the field only, with no notice and no write to m_values. The slot
                // receives the value only when CopyFromFieldToArray runs.
                m_AI_Lan = value;                
            }
        }

        private long m_AI_Doc;
        public long AI_Doc
        {
            get { return m_AI_Doc; }
            set
            {
                OnPropertyChanged("AI_Doc", ref m_AI_Doc, ref value);
                m_values[(int)DocLan.Columns.Number.AI_Doc] = value;
            }
        }
        private long m_AI_Art;
        public long AI_Art
        {
            get { return m_AI_Art; }
            set
            {
                OnPropertyChanged("AI_Art", ref m_AI_Art, ref value);
                m_values[(int)DocLan.Columns.Number.AI_Art] = value;
            }
        }
        private double m_Qtd;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double Qtd
        {
            get { return Numbers.Round(m_Qtd, Numbers.NrDecimaisEnum.Qtd); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);

                OnPropertyChanged("Qtd", ref m_Qtd, ref value);
                m_values[(int)DocLan.Columns.Number.Qtd] = value;

                // The totals and the open amount depend on Qtd, so their listeners are told here.
                // Pendente is then derived: Qtd 10 with QtdReg 4 leaves 6 open and stays pending,
                // while QtdReg 10 leaves 0 open and clears it.
                OnPropertyChanged("TotalL");
                OnPropertyChanged("TotalB");
                OnPropertyChanged("QtdEmAberto");
                m_Pendente = HasQtdEmAberto();
                OnPropertyChanged("Pendente");
            }
        }

        private long m_QtdA;
        public long QtdA
        {
            get { return m_QtdA; }
            set
            {
                // A change to QtdA alters QtdAEmAberto but does not recompute Pendente; only the
                // MRegF setter consults the unit count.
                OnPropertyChanged("QtdA", ref m_QtdA, ref value);
                m_values[(int)DocLan.Columns.Number.QtdA] = value;
                OnPropertyChanged("QtdAEmAberto");
            }
        }
        private double m_UniB;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double UniB
        {
            get { return Numbers.Round(m_UniB, Numbers.NrDecimaisEnum.Preco); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Preco);

                OnPropertyChanged("UniB", ref m_UniB, ref value);
                m_values[(int)DocLan.Columns.Number.UniB] = value;

                // Only TotalB reads the gross price, so TotalL is not raised here.
                OnPropertyChanged("TotalB");
            }
        }

        private double m_UniL;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double UniL
        {
            get { return Numbers.Round(m_UniL, Numbers.NrDecimaisEnum.Preco); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Preco);
                OnPropertyChanged("UniL", ref m_UniL, ref value);
                m_values[(int)DocLan.Columns.Number.UniL] = value;

                // Only TotalL reads the net price.
                OnPropertyChanged("TotalL");
            }
        }
        private short m_Descnt;
        /// <summary>
        /// DescntEx = 15.25% => Descnt = 1525
        /// </summary>
        public short Descnt
        {
            get { return m_Descnt; }
            set
            {
                // to avoid the "Descnt = GetDescnt(DescntEx)" in all cases
                if (value <= 100)
                    value = (short)(value * 100);


                // Follows the same whole-percent rule as TxIVA: 15 becomes 1500 (15%) and 1525
                // stays 1525. TotalL is raised afterwards.
                OnPropertyChanged("Descnt", ref m_Descnt, ref value);
                m_values[(int)DocLan.Columns.Number.Descnt] = value;

                OnPropertyChanged("TotalL");
            }
        }

        /// <summary>
        /// Descnt = 1525 => DescntEx = 15.25%
        /// </summary>
        public double DescntEx
        {
            get { return Calc.GetPrct(this.Descnt); }
            set
            {
                // Calc.GetPrct gives hundredths, 0 or from 100 up; the Descnt setter takes 100 and
                // below as whole percents, so 1% (100) goes in as 1.
                short descnt = Calc.GetPrct(value);
                this.Descnt = descnt == 100 ? (short)1 : descnt;
                OnPropertyChanged("DescntEx");
            }
        }

        private short m_TxIVA;
        /// <summary>
        /// TxIVAEx = 15.25% => TxIVA = 1525
        /// </summary>
        public short TxIVA
        {
            get { return m_TxIVA; }
            set
            {
                // to avoid the "TxIVA = GetPrct(TxIVAEx)" in all cases
                if (value <= 100)
                    value = (short)(value * 100);
            
                // Values up to 100 are whole percents, so 23 is stored as 2300 and 1525 stays
                // 1525. No total reads the rate, so nothing else is raised.
                OnPropertyChanged("TxIVA", ref m_TxIVA, ref value);
                m_values[(int)DocLan.Columns.Number.TxIVA] = value;
            }
        }

        /// <summary>
        /// TxIVA = 1525 => TxIVAEx = 15.25%
        /// </summary>
        public double TxIVAEx
        {
            get { return Calc.GetPrct(this.TxIVA); }
            set
            {
                // Converts the percent to hundredths and stores it through TxIVA, so 23.0 gives
                // 2300. TxIVAEx is raised by name because the TxIVA setter reports only its own
                // name.
                this.TxIVA = Calc.GetPrct(value);
                OnPropertyChanged("TxIVAEx");
            }
        }

        private string m_Obs;
        public string Obs
        {
            get { return m_Obs; }
            set
            {
                // Over-long remarks are cut to their first 32 characters rather than rejected.
                if (value != null && value.Length > 32)
                    value = value.Substring(0, 32);
                OnPropertyChanged("Obs", ref m_Obs, ref value);
                m_values[(int)DocLan.Columns.Number.Obs] = value;
            }
        }
        /// <summary>
        /// A new line moves stock by default, whereas a null column loaded through SetFieldValue
        /// gives false.
        /// </summary>
        private bool m_MovStock = true;
        public bool MovStock
        {
            get { return m_MovStock; }
            set
            {
                OnPropertyChanged("MovStock", ref m_MovStock, ref value);
                m_values[(int)DocLan.Columns.Number.MovStock] = value;
            }
        }

        private double m_QtdBonus;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double QtdBonus
        {
            get { return Numbers.Round(m_QtdBonus, Numbers.NrDecimaisEnum.Qtd); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);
                OnPropertyChanged("QtdBonus", ref m_QtdBonus, ref value);
                m_values[(int)DocLan.Columns.Number.QtdBonus] = value;
                OnPropertyChanged("TotalB");
                OnPropertyChanged("TotalL");
            }
        }

        /// <summary>
        /// A new line starts pending. The Qtd, QtdReg and MRegF setters then assign m_Pendente
        /// directly, and of those only Qtd raises a Pendente notice.
        /// </summary>
        private bool m_Pendente = true;
        public bool Pendente
        {
            get { return m_Pendente; }
            set
            {
                OnPropertyChanged("Pendente", ref m_Pendente, ref value);
                m_values[(int)DocLan.Columns.Number.Pendente] = value;
            }
        }

        private short m_MRegF;
        /// <summary>
        /// Indica se regularização foi forçada
        /// </summary>
        public short MRegF
        {
            get { return m_MRegF; }
            set
            {
                OnPropertyChanged("MRegF", ref m_MRegF, ref value);
                m_values[(int)DocLan.Columns.Number.MRegF] = value;

                // A forced settlement (MRegF above 0) ends pending at once. When it is cleared,
                // pending returns only while units in QtdA remain open; otherwise the current
                // state is kept.
                if (value > 0)
                    m_Pendente = false;
                else if (HasQtdAEmAberto())
                    m_Pendente = true;
            }
        }

        private double m_QtdReg;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double QtdReg
        {
            get { return Numbers.Round(m_QtdReg, Numbers.NrDecimaisEnum.Qtd); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);
                // A settled amount above Qtd is capped at Qtd: Qtd 10, QtdReg 4,
                // new 12 gives 10, not 12.
                if (value > m_Qtd)
                    value = m_Qtd;

                OnPropertyChanged("QtdReg", ref m_QtdReg, ref value);
                m_values[(int)DocLan.Columns.Number.QtdReg] = value;

                // Pendente follows the quantity left open after the cap, so settling the full Qtd
                // clears it.
                m_Pendente = HasQtdEmAberto();
            }
        }

        private long m_QtdAReg;
        public long QtdAReg
        {
            get { return m_QtdAReg; }
            set
            {
                // Same cap as QtdReg, in whole units: QtdA 5, QtdAReg 2, new 7 gives 5.
                if (value > m_QtdA)
                    value = m_QtdA;

                OnPropertyChanged("QtdAReg", ref m_QtdAReg, ref value);
                m_values[(int)DocLan.Columns.Number.QtdAReg] = value;
            }
        }

        private long m_TransfDe;
        public long TransfDe
        {
            get { return m_TransfDe; }
            set
            {
                OnPropertyChanged("TransfDe", ref m_TransfDe, ref value);
                m_values[(int)DocLan.Columns.Number.TransfDe] = value;
            }
        }

        private long m_NrLan;
        public long NrLan
        {
            get { return m_NrLan; }
            set
            {
                OnPropertyChanged("NrLan", ref m_NrLan, ref value);
                m_values[(int)DocLan.Columns.Number.NrLan] = value;
            }
        }

        // Propriedades calculadas
        public double QtdEmAberto { get { return Math.Abs(m_Qtd - m_QtdReg); } }
        /// <summary>
        /// Like QtdEmAberto, this uses the absolute difference, so negatives still count as open:
        /// QtdA -3 with QtdAReg 0 gives 3.
        /// </summary>
        public long QtdAEmAberto { get { return Math.Abs(m_QtdA - m_QtdAReg); } }
        /// <summary>
        /// The totals multiply the raw fields, not the rounded getters, and include neither
        /// discount nor bonus: Qtd 2 at UniL 3.5 gives 7.
        /// </summary>
        public double TotalB { get { return m_Qtd * m_UniB; } }
        public double TotalL { get { return m_Qtd * m_UniL; } }

        /// <summary>
        /// True only when some quantity was settled and TransfDe names a line other than this
        /// line's own AI_Lan.
        /// </summary>
        public bool HasRegularizacao()
        {
            return m_QtdReg > 0 && m_TransfDe > 0 && m_TransfDe != m_AI_Lan;
        }

        public bool HasRegForcada()
        {
            return m_MRegF > 0;
        }

        public bool HasRegForcadaTotal() // regularizar sem ler códigos de barras
        {
            // True when the line was closed by MRegF alone, with no quantity settled.
            return m_MRegF > 0 && m_QtdReg == 0;
        }

        public bool HasQtdEmAberto()
        {
            // Any non-zero difference counts as open, since QtdEmAberto is absolute.
            return this.QtdEmAberto > 0;
        }

        public bool HasQtdAEmAberto()
        {
            return this.QtdAEmAberto > 0;
        }

        public bool HasTransfDe()
        {
            return m_TransfDe > 0;
        }

        public bool HasQtd()
        {
            return m_Qtd > 0;
        }

        /// <summary>
        /// Código da unidade logística da aprovisionamento
        /// </summary>
        public string CodUniLogistica { get; set; }

        /// <summary>
        /// Quantidade logística
        /// </summary>
        public double QtdLogistica { get; set; }
        #endregion // Forms Mapping

        #region PrecoValido

        /// <summary>
        /// The handler receives the discount as a percent and the gross unit price, both by
        /// reference. It may change either one, and it returns the net unit price.
        /// </summary>
        public delegate double GetPrecoValido(ref double desconto, ref double unibruto);

        public event GetPrecoValido HndGetPrecoValido;

        /// <summary>
        /// Does nothing when no handler is attached. Otherwise the discount is passed as DescntEx,
        /// so Descnt 1525 is passed as 15.25. UniL is set from the result first, and UniB and
        /// DescntEx are written back only when the handler changed them, so an unchanged value is
        /// not set again.
        /// </summary>
        public void SetPrecoValido()
        {
            if (HndGetPrecoValido != null)
            {
                double desconto = DescntEx;
                double unibruto = UniB;

                UniL = HndGetPrecoValido(ref desconto, ref unibruto);

                if (UniB != unibruto)
                    UniB = unibruto;

                if (DescntEx != desconto)
                    DescntEx = desconto;
            }
        }
        #endregion // PrecoValido
    }
}
