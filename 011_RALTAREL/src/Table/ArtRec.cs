/*
 * Holds one article row as typed fields mirrored into the base class's m_values array, which is
 * indexed by Art.Columns.Number. Loading runs from the array through CopyFromArrayToField and
 * SetFieldValue into the property setters. Each setter normalises its value by rounding, percent
 * scaling, truncating or rejecting it, then writes the result straight back into the array, so
 * field and slot match after every set. The Flags column packs separate control switches together
 * with a main-control code in its low four bits. The SetCtrl* methods change one switch and then
 * call the Set*MainCtrl methods so that the main control stays consistent with the switches still
 * on.
 */
using System;
using RALTAREL.Util;

namespace RALTAREL.Table
{
    public class ArtRec : Record
    {
        #region Constructors

        public ArtRec(IColumnColletion columns) : base(columns)
        {
        }
        /// <summary>
        /// Builds a fresh column set. An article created this way starts with AI_Art at -1 and
        /// every other field at its type default.
        /// </summary>
        public ArtRec() : base(new Art.Columns())
        {
        }

        /// <summary>
        /// The body is empty because all of this class's state lives in the mirrored fields and
        /// m_values, which the base constructor handles; Clone depends on this constructor.
        /// </summary>
        public ArtRec(IRecord rec) : base(rec)
        {
        }
        #endregion // Constructors

        #region Mapping fields <-> values

        /// <summary>
        /// Pushes each backing field into its column slot, the reverse of CopyFromArrayToField. It
        /// reads the raw fields rather than the properties, so no setter runs and no normalisation
        /// or change notice happens here.
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            this.m_values[(int)Art.Columns.Number.AI_Art] = m_AI_Art;
            this.m_values[(int)Art.Columns.Number.AI_Art] = m_AI_Art;
            this.m_values[(int)Art.Columns.Number.CodArt] = m_CodArt;
            this.m_values[(int)Art.Columns.Number.Design] = m_Design;
            this.m_values[(int)Art.Columns.Number.Flags] = m_Flags;
            this.m_values[(int)Art.Columns.Number.Preco] = m_Preco;
            this.m_values[(int)Art.Columns.Number.Qtd] = m_Qtd;
            this.m_values[(int)Art.Columns.Number.QtdA] = m_QtdA;
            this.m_values[(int)Art.Columns.Number.TxIVA] = m_TxIVA;
            this.m_values[(int)Art.Columns.Number.TpArt] = m_TpArt;
            this.m_values[(int)Art.Columns.Number.TabCpAdicArt] = m_TabCpAdicArt;
            this.m_values[(int)Art.Columns.Number.TabCpAdicAgr] = m_TabCpAdicAgr;
        }

        /// <summary>
        /// Feeds each slot, in index order, through SetFieldValue. The setters write their
        /// normalised value back into the same slot, so a stored TxIVA of 23 comes back as 2300. An
        /// index with no matching case is left alone.
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            object value = null;
            for ( int i = 0; i < m_values.Length; i++ )
            {
                value = m_values[i];
                SetFieldValue(i, value);
            }
        }

        /// <summary>
        /// Null and DBNull are treated alike, so each case needs a single check, and a missing
        /// value becomes 0 or null. That 0 differs from the -1 that AI_Art starts with. Numbers are
        /// parsed from their text, so integer text such as "1.5" makes Int16.Parse or Int64.Parse
        /// throw FormatException.
        /// </summary>
        protected override void SetFieldValue(int i, object obj)
        {
            if (obj == null)
                obj = System.DBNull.Value;

            switch ((Art.Columns.Number)i)
            {
                case Art.Columns.Number.AI_Art:
                    this.AI_Art = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;
                case Art.Columns.Number.CodArt:
                    this.CodArt = obj == System.DBNull.Value ? null : obj.ToString();
                    break;
                case Art.Columns.Number.Design:
                    this.Design = obj == System.DBNull.Value ? null : obj.ToString();
                    break;
                case Art.Columns.Number.Flags:
                    this.Flags = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;
                case Art.Columns.Number.Preco:
                    this.Preco = obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString());
                    break;
                case Art.Columns.Number.Qtd:
                    this.Qtd = obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString());
                    break;
                case Art.Columns.Number.QtdA:
                    this.QtdA = obj == System.DBNull.Value ? 0 : Convert.ToDouble(obj.ToString());
                    break;
                case Art.Columns.Number.TxIVA:
                    this.TxIVA = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;
                case Art.Columns.Number.TpArt:
                    this.TpArt = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;
                case Art.Columns.Number.TabCpAdicArt:
                    // byte.Parse throws OverflowException for text outside 0 to 255, and the same
                    // applies to TabCpAdicAgr below.
                    this.TabCpAdicArt = obj == System.DBNull.Value ? (byte)0 : byte.Parse(obj.ToString());
                    break;
                case Art.Columns.Number.TabCpAdicAgr:
                    this.TabCpAdicAgr = obj == System.DBNull.Value ? (byte)0 : byte.Parse(obj.ToString());
                    break;				
            }
        }
        #endregion Mapping fields <-> values

        #region IRecord
        /// <summary>
        /// Returns a new ArtRec built from this one by the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new ArtRec(this);
        }
        #endregion // IRecord

        #region Forms Mapping

        /// <summary>
        /// Starts at -1, whereas a null key loaded through SetFieldValue gives 0.
        /// </summary>
        private long m_AI_Art = -1;
        public long AI_Art
        {
            get { return m_AI_Art; }
            set
            {
                // Every setter in this class notifies through OnPropertyChanged and then mirrors
                // the value into m_values. A new column needs both steps, or CopyFromArrayToField
                // and the array drift apart.
                OnPropertyChanged("AI_Art", ref m_AI_Art, ref value);
                m_values[(int)Art.Columns.Number.AI_Art] = value;
            }
        }
        private string m_CodArt;
        public string CodArt
        {
            get { return m_CodArt; }
            set
            {
                // An over-long code is rejected, not truncated. The throw comes before any field
                // or slot changes, so a failed set of a 19-character code leaves the old code in
                // place.
                if (value != null && value.Length > 18)
                    throw new IndexOutOfRangeException("ArtRec.CodArt:O tamanho máximo permitido para o código de artigo é " + (short)18);

                OnPropertyChanged("CodArt", ref m_CodArt, ref value);
                m_values[(int)Art.Columns.Number.CodArt] = value;
            }
        }

        private string m_Design;
        public string Design
        {
            get { return m_Design; }
            set
            {
                // Unlike CodArt, an over-long description is cut silently to its first 64
                // characters.
                if (value != null && value.Length > 64)
                    value = value.Substring(0, 64);
                OnPropertyChanged("Design", ref m_Design, ref value);
                m_values[(int)Art.Columns.Number.Design] = value;
            }
        }

        private short m_Flags;
        public short Flags
        {
            get { return m_Flags; }
            set
            {
                OnPropertyChanged("Flags", ref m_Flags, ref value);
                m_values[(int)Art.Columns.Number.Flags] = value;
            }
        }
        private double m_Preco;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double Preco
        {
            // The getter rounds as well as the setter, so even a value placed in m_Preco without
            // the setter is read back rounded.
            get { return Numbers.Round(m_Preco, Numbers.NrDecimaisEnum.Preco); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Preco);
                OnPropertyChanged("Preco", ref m_Preco, ref value);
                m_values[(int)Art.Columns.Number.Preco] = value;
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
                m_values[(int)Art.Columns.Number.Qtd] = value;
            }
        }
        private double m_QtdA;
        /// <summary>
        /// Forçar duas casas decimais
        /// </summary>
        public double QtdA
        {
            get { return Numbers.Round(m_QtdA, Numbers.NrDecimaisEnum.Qtd); }
            set
            {
                value = Numbers.Round(value, Numbers.NrDecimaisEnum.Qtd);
                OnPropertyChanged("QtdA", ref m_QtdA, ref value);
                m_values[(int)Art.Columns.Number.QtdA] = value;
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

                // Values up to 100 are whole percents and larger ones are hundredths. For example,
                // 23 is stored as 2300 and 1525 stays 1525, so a hundredths value of 100 or below
                // is read as a whole percent.
                OnPropertyChanged("TxIVA", ref m_TxIVA, ref value);
                m_values[(int)Art.Columns.Number.TxIVA] = value;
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
                // 2300. TxIVAEx is then raised by name because the TxIVA setter reports only its
                // own name.
                this.TxIVA = Calc.GetPrct(value);
                OnPropertyChanged("TxIVAEx");
            }
        }

        private short m_TpArt;
        public short TpArt
        {
            get { return m_TpArt; }
            set
            {
                OnPropertyChanged("TpArt", ref m_TpArt, ref value);
                m_values[(int)Art.Columns.Number.TpArt] = value;
            }
        }

        private byte m_TabCpAdicArt;
        public byte TabCpAdicArt
        {
            get { return m_TabCpAdicArt; }
            set
            {
                OnPropertyChanged("TabCpAdicArt", ref m_TabCpAdicArt, ref value);
                m_values[(int)Art.Columns.Number.TabCpAdicArt] = value;
            }
        }

        private byte m_TabCpAdicAgr;
        public byte TabCpAdicAgr
        {
            get { return m_TabCpAdicAgr; }
            set
            {
                OnPropertyChanged("TabCpAdicAgr", ref m_TabCpAdicAgr, ref value);
                m_values[(int)Art.Columns.Number.TabCpAdicAgr] = value;
            }
        }


        /// <summary>
        /// Artigo tem table com DL adicionais?
        /// </summary>
        public bool HasCDUArt() { return m_TabCpAdicArt > 0; }

        /// <summary>
        /// Artigo tem table com DL adicionais na Apresentção?
        /// </summary>
        public bool HasCDUAgr() { return m_TabCpAdicAgr > 0; }

        /// <summary>
        /// Each Ctrl* and Is* test reads one bit of m_Flags, named by FlagsEnum, through
        /// BitManipulation.GetBit. The short is cast to ushort so that its top bit is handled as an
        /// ordinary bit.
        /// </summary>
        public bool CtrlNrSerie() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.CtrlNrSerie); }
        public bool CtrlLotes() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.CtrlLotesDtVal); }
        public bool CtrlDtVal() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.CtrlDtVal); }
        public bool CtrlQtdA() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.CtrlQtdA); }
        public bool CtrlDescByValue() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.ApresentacaoComDescontoEmValor); }
        public bool IsSuspenso() { return BitManipulation.GetBit((ushort)m_Flags, (ushort)Art.Columns.FlagsEnum.Suspenso); }
        /// <summary>
        /// This and the next two tests compare the whole low-four-bit code, not one bit, so each is
        /// true only when the code equals that exact member of FlagsMainCtrlEnum.
        /// </summary>
        public bool IsLoteMainCtrl() { return this.GetMainCtrl() == (byte)Art.Columns.FlagsMainCtrlEnum.Lote; }
        public bool IsDtValMainCtrl() { return this.GetMainCtrl() == (byte)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade; }
        public bool IsNrSerieMainCtrl() { return GetMainCtrl() == (byte)Art.Columns.FlagsMainCtrlEnum.NrSerie; }
        /// <summary>
        /// The mask 15 keeps bits 0 to 3: Flags 35 (binary 100011) gives 3.
        /// </summary>
        public byte GetMainCtrl() { return (byte)(m_Flags & 15); }
        /// <summary>
        /// Uses the same mask as GetMainCtrl, so it is true whenever any main-control bit is set.
        /// </summary>
        public bool HasCtrlAgr() { return (byte)(m_Flags & 15) != 0; }
        /// <summary>
        /// HasPrice and HasTaxaIva test the raw fields, so a zero or negative value counts as
        /// absent.
        /// </summary>
        public bool HasPrice() { return m_Preco > 0; }
        public bool HasTaxaIva() { return m_TxIVA > 0; }
        #endregion // Forms Mapping

        #region Flags Record methods

        /// <summary>
        /// The serial switch is stored first because SetNrSerieMainCtrl checks CtrlNrSerie. Turning
        /// it on makes serial the main control. Turning it off clears the main control, then hands
        /// it to lots if that switch is on, otherwise to expiry dates.
        /// </summary>
        public void SetCtrlNrSerie(bool on)
        {
            // Works on an unsigned copy so the bit helpers can take it by ref. SetValue then
            // writes it back through the Flags column, and every Set* method below repeats this
            // pattern.
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.CtrlNrSerie, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);

            SetNrSerieMainCtrl(on);

            if (!on)
            {
                if (CtrlLotes())
                    SetLoteMainCtrl(true);
                else if (CtrlDtVal())
                    SetDtValMainCtrl(true);
            }
        }

        /// <summary>
        /// Turning lots on claims the main control only when none is set, so an existing serial or
        /// expiry main control is kept. Turning it off drops the main control only if lots held it.
        /// Otherwise, while expiry control is on, expiry is made main, which SetDtValMainCtrl still
        /// refuses while serial control is on.
        /// </summary>
        public void SetCtrlLotes(bool on)
        {
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.CtrlLotesDtVal, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);

            if (on)
            {
                if (GetMainCtrl() == (byte)Art.Columns.FlagsMainCtrlEnum.NoCtrl)
                    SetLoteMainCtrl(on);
            }
            else
            {
                if (IsLoteMainCtrl())
                    SetLoteMainCtrl(on);
                else if (CtrlDtVal())
                    SetDtValMainCtrl(true);
            }
        }

        /// <summary>
        /// Mirrors SetCtrlLotes with lots and expiry dates swapped. On claims an empty main
        /// control; off releases the main control if expiry held it, or else passes it to lots
        /// while lot control is on.
        /// </summary>
        public void SetCtrlDtVal(bool on)
        {
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.CtrlDtVal, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);

            if (on)
            {
                if (GetMainCtrl() == (byte)Art.Columns.FlagsMainCtrlEnum.NoCtrl)
                    SetDtValMainCtrl(on);
            }
            else
            {
                if (IsDtValMainCtrl())
                    SetDtValMainCtrl(on);
                else if (CtrlLotes())
                    SetLoteMainCtrl(true);
            }
        }

        /// <summary>
        /// This and the next two setters toggle a single switch and leave the main-control code as
        /// it is.
        /// </summary>
        public void SetCtrlQtdA(bool on)
        {
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.CtrlQtdA, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }

        public void SetCtrlDescByValue(bool on)
        {
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.ApresentacaoComDescontoEmValor, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }

        public void SetIsSuspenso(bool on)
        {
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsEnum.Suspenso, on);
            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }

        /// <summary>
        /// Refused while serial control is on, or when lot control is off. Clears all main
        /// control bits, then sets both lot-date and lot bits; with on false, the main control ends
        /// empty.
        /// </summary>
        public void SetLoteMainCtrl(bool on)
        {
            if ((on && CtrlNrSerie()) || (on && !CtrlLotes()))
                return;

            // Clearing every main-control bit first means that a switch from another main control
            // leaves none of its bits behind.
            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.NrSerie);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Rotatividade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Usalvel);
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade, on);
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Lote, on);

            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }

        /// <summary>
        /// Refused while serial control is on, or when expiry control is off. Sets only the lot-date
        /// bit, leaving the lot bit clear.
        /// </summary>
        public void SetDtValMainCtrl(bool on)
        {
            if ((on && CtrlNrSerie()) || (on && !CtrlDtVal()))
                return;

            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.NrSerie);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Rotatividade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Usalvel);
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade, on);

            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }

        /// <summary>
        /// Its only refusal is turning on while the serial switch is off. With the switch on,
        /// serial always becomes the main control, and off always clears it.
        /// </summary>
        public void SetNrSerieMainCtrl(bool on)
        {
            if (on && !CtrlNrSerie())
                return;

            ushort flags = (ushort)m_Flags;
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.NrSerie);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.DtLoteDtValidade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Rotatividade);
            BitManipulation.SetBitOff(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.Usalvel);
            BitManipulation.SetBit(ref flags, (ushort)Art.Columns.FlagsMainCtrlEnum.NrSerie, on);

            SetValue((int)Art.Columns.Number.Flags, (short)flags);
        }
        #endregion
    }

}
