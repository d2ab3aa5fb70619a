/*
 * Holds one row of TBL_DocLan as typed fields and raises change notifications when its properties
 * are set. Property setters pass changes through OnPropertyChanged, announce the derived totals
 * and open quantities, truncate Obs, cap registered quantities and keep the Pendente flag in step
 * with the open quantity. SetValues and Copy write the fields directly, bypassing all of that
 * setter logic. GetValues emits the 19 persisted values in the order SetValues expects. Two
 * logistics properties live only in memory: Copy carries them, but GetValues and Equals ignore
 * them.
 */
using System;

using System.Data.SqlServerCe;
using System.Data.Common;

namespace RALTAREL.BD.TBL
{
    public class LanRec : TableRecord
    {        
        #region MEMBERS
        private long    m_AI_Lan;
        private long    m_AI_Doc;
        private long    m_AI_Art;
        private double  m_Qtd;
        private long    m_QtdA;
        private double  m_UniB;
        private double  m_UniL;
        private short   m_Descnt;
        private short   m_TxIVA;
        private string  m_Obs;
        private byte    m_MovStock;
        private double  m_QtdBonus;
        private short   m_MotRegF;
        private double  m_QtdReg;
        private long    m_QtdAReg;
        private long    m_TransfDe;
        private long    m_NrLan;
        private double  m_QtdBReg;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// AI_Lan is assigned directly, so setting it raises no change notification, unlike the
        /// other persisted properties.
        /// </summary>
        public long AI_Lan{ get{ return m_AI_Lan; } set{ m_AI_Lan = value; } }
        public long AI_Doc { get { return m_AI_Doc; } set { OnPropertyChanged("AI_Doc", ref m_AI_Doc, ref value); } }
        public long AI_Art{ get{ return m_AI_Art; } set { OnPropertyChanged( "AI_Art", ref m_AI_Art, ref value );} }
        public double Qtd { 
            get { return m_Qtd; }
            set {             
                // TotalL, TotalB and QtdEmAberto are announced as well because their getters read
                // Qtd. m_Pendente is then written to the field directly, so no Pendente
                // notification fires. Example: Qtd 10 with QtdReg 10 leaves Pendente false.
                // Lowering Qtd below an existing QtdReg does not lower QtdReg.
                OnPropertyChanged("Qtd", ref m_Qtd, ref value);
                OnPropertyChanged("TotalL");
                OnPropertyChanged("TotalB");
                OnPropertyChanged("QtdEmAberto");
                m_Pendente = HasQtdEmAberto();
            }
        }
        public long QtdA { 
            get { return m_QtdA; }
            set { 
                // Only QtdAEmAberto is re-announced; Pendente is not recomputed from QtdA here.
                OnPropertyChanged("QtdA", ref m_QtdA, ref value);
                OnPropertyChanged("QtdAEmAberto");
            }
        }
        public double UniB { get { return m_UniB; } set { OnPropertyChanged("UniB", ref m_UniB, ref value); } }
        public double UniL { get { return m_UniL; } set { OnPropertyChanged("UniL", ref m_UniL, ref value); } }
        public short Descnt { 
            get { return m_Descnt; }
            set {
                OnPropertyChanged("Descnt", ref m_Descnt, ref value);
                OnPropertyChanged("TotalL");
            }
        }
        public short TxIVA { get { return m_TxIVA; } set { OnPropertyChanged("TxIVA", ref m_TxIVA, ref value); } }
        public string Obs { get { return m_Obs; } 
            set {
                // Obs keeps at most 32 characters, so a 40-character text stores its first 32. A
                // null value passes through unchanged.
                if (value != null && value.Length > 32)
                {
                    value = value.Substring(0, 32);    
                }
                OnPropertyChanged("Obs", ref m_Obs, ref value); 
            } 
        }
        public byte MovStock { get { return m_MovStock; } set { OnPropertyChanged("MovStock", ref m_MovStock, ref value); } }
        public double QtdBonus { get { return m_QtdBonus; } set { OnPropertyChanged("QtdBonus", ref m_QtdBonus, ref value); } }
        public double QtdBReg { get { return m_QtdBReg; } set { OnPropertyChanged("QtdBReg", ref m_QtdBReg, ref value); } }
        public bool Pendente {
            get { return m_Pendente; }
            set { OnPropertyChanged("Pendente", ref m_Pendente, ref value); }
        }
        public short MotRegF
        {
            get { return m_MotRegF; }
            set {
                OnPropertyChanged("MotRegF", ref m_MotRegF, ref value); 
                // A positive MotRegF forces Pendente false. Otherwise Pendente becomes true only
                // if QtdA still differs from QtdAReg, and it keeps its previous value when nothing
                // is open. Example: MotRegF 0, QtdA 5, QtdAReg 2 gives Pendente true. The field is
                // written directly, so no Pendente notification fires.
                if( value > 0 )
                { 
                    m_Pendente = false; //so existe quando regularizacao e maior q 0
                } 
                else
                {
                    //o campo estava apenas com valores >0 verificar q q. 
                    //qtdA q ainda temos em aberto para combinar "pendente"
                    if (HasQtdAEmAberto())
                    {
                        m_Pendente = true;
                    }
                }
            }
        }
        public double QtdReg { get 
            { 
                return m_QtdReg; 
            } 
            // A registered quantity above Qtd is capped at Qtd. Example:
            // Qtd 10, QtdReg 4, setting 12 stores 10.
            set {

                if (value > m_Qtd)
                {
                    //nao pode registar mais do que tinha-  >não deveria ser consentido pelo sistema mas para ter uma mayor seguranca
                    value = m_Qtd;
                }

                OnPropertyChanged("QtdReg", ref m_QtdReg, ref value); 
                // Pendente follows the open quantity. Qtd 10 with QtdReg 4 leaves 6 open, giving
                // true, while QtdReg 10 leaves 0, giving false. Because the cap above reads m_Qtd,
                // set Qtd before QtdReg.
                m_Pendente = HasQtdEmAberto();
            } 
        }
        public long QtdAReg
        {
            get
            {
                return m_QtdAReg;
            }
            set
            {
                // Same clamp as QtdReg, on the whole-unit quantity. Example: QtdA 5, QtdAReg 2,
                // setting 9 stores 5. Pendente is not recomputed here.
                if (value > m_QtdA)
                {
                    //nao pode registar mais do que tinha-  >não deveria ser consentido pelo sistema mas para ter uma mayor seguranca
                        value = m_QtdA;
                }
                OnPropertyChanged("QtdAReg", ref m_QtdAReg, ref value);
            }
        }
        public long TransfDe { get { return m_TransfDe; } set { OnPropertyChanged("TransfDe",ref m_TransfDe,ref value ); } }
        public long NrLan{ get{ return m_NrLan; } set{ OnPropertyChanged( "NrLan", ref m_NrLan, ref value ); } }
        #endregion

        #region METHODS
        /// <summary>
        /// True for any positive MovStock byte; 0 gives false.
        /// </summary>
        public bool MovimentaStock()
        {
            return m_MovStock > 0;
        }
        
        /// <summary>
        /// Abs makes the open quantity the distance between Qtd and QtdReg, so it is never
        /// negative. Example: Qtd 3 with QtdReg 5, which SetValues can load without the cap, gives
        /// 2. QtdAEmAberto works the same way on the whole-unit fields.
        /// </summary>
        public double QtdEmAberto{ get{ return Math.Abs( this.Qtd - this.QtdReg ); } }
        public long QtdAEmAberto { get { return Math.Abs( this.QtdA - this.QtdAReg); } }

        /// <summary>
        /// Both totals are plain Qtd times unit price; neither Descnt nor TxIVA is applied in these
        /// getters.
        /// </summary>
        public double TotalB { get{ return Qtd * UniB; } }

        public double TotalL { get{ return Qtd * UniL; } }

        /// <summary>
        /// True when QtdReg is positive, or when MotRegF is positive even with QtdReg at 0.
        /// </summary>
        public bool HasRegularizacao()
        {
            return this.m_QtdReg > 0 || HasRegForcada();
        }

        public bool HasTransfDe()
        {
            // TransfDe must be positive and differ from this line's own AI_Lan. A value of 0 or a
            // reference to itself gives false.
            return this.m_TransfDe > 0 && this.m_TransfDe != this.m_AI_Lan;
        }
        public bool HasRegForcada()
        {
            return this.m_MotRegF > 0;
        }
        public bool HasRegForcadaTotal()
        {
            // True only when MotRegF is positive while QtdReg is exactly 0; any registered
            // quantity makes it false.
            return HasRegForcada() && this.m_QtdReg == 0;
        }
        public bool HasQtdEmAberto() { return this.QtdEmAberto > 0; }
        public bool HasQtdAEmAberto() { return this.QtdAEmAberto > 0; }
        public bool HasQtd() { return this.m_Qtd > 0; }
        
        #endregion 
        #region NOT PERSISTENT
        /// <summary>
        /// Starts true for new lines. Although it sits in this region, the flag is written at
        /// position 12 by GetValues, read by SetValues and compared by Equals.
        /// </summary>
        private bool m_Pendente = true;
        #endregion

        #region Properties NOT PERSISTENT
        /// <summary>
        /// unidade logistica da armazenagem
        /// </summary>
        public string CodUniLogistica { get; set; }
        /// <summary>
        /// QUantidade na unidade logistica de armazenagem
        /// </summary>
        public double QtdLogistica { get; set; }

        #endregion 
        #region CONSTRUCTOR
        /// <summary>
        /// constructor
        /// </summary>
        public LanRec()
        {
            m_AutoIncIndex = 0;
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="rec"></param>
        public LanRec(SqlCeUpdatableRecord rec)
        {
            m_AutoIncIndex = 0;
            SetValues(rec);
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="rec"></param>
        public LanRec(LanRec rec)
        {
            m_AutoIncIndex = 0;
            Copy(rec);
        }
        #endregion

        #region IClonnable Members
        /// <summary>
        /// Copia os valores do record passado como parametro para o record "this" que invoca o metodo
        /// </summary>
        /// <param name="another"></param>
        public override void Copy(object another)
        {
            // another must be a LanRec. Values are read through the source's properties but
            // written to fields here, so no notifications fire and no cap or truncation is applied
            // again. The two in-memory logistics values are copied too.
            LanRec rec = another as LanRec;

            m_AI_Lan = rec.AI_Lan;
            m_AI_Doc = rec.AI_Doc;
            m_AI_Art = rec.AI_Art;
            m_Qtd = rec.Qtd;
            m_QtdA = rec.QtdA;
            m_UniB = rec.UniB;
            m_UniL = rec.UniL;
            m_Descnt = rec.Descnt;
            m_TxIVA = rec.TxIVA;
            m_Obs = rec.Obs;
            m_MovStock = rec.MovStock;
            m_QtdBonus = rec.QtdBonus;
            m_MotRegF = rec.MotRegF;
            m_QtdReg = rec.QtdReg;
            m_QtdAReg = rec.QtdAReg;
            m_TransfDe = rec.TransfDe;
            m_NrLan = rec.NrLan;
            m_QtdBReg = rec.QtdBReg;
            
            m_Pendente = rec.Pendente;
            CodUniLogistica = rec.CodUniLogistica;
            QtdLogistica = rec.QtdLogistica;
        }

        /// <summary>
        /// Loads array positions through the Lan column-number enum, parsing each value's
        /// ToString(). Null or DBNull gives 0, null for Obs and false for Pendente. A loaded row
        /// with no Pendente value is therefore not pending, although new instances start pending.
        /// </summary>
        public override int SetValues(object[] rec)
        {
            object value = null;
            for (int i = 0; i < rec.Length; i++)
            {
                value = rec[i];
                //converte null em dbnull para ser possivel traduzir para o respectivo campo
                if (value == null)
                {
                    value = System.DBNull.Value;
                }
                switch ((Lan.Column.Number)i)
                {
                    case Lan.Column.Number.AI_Lan: m_AI_Lan = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.AI_Doc: m_AI_Doc = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.AI_Art: m_AI_Art = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.Qtd: m_Qtd = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.QtdA: m_QtdA = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.UniB: m_UniB = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.UniL: m_UniL = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.Descnt: m_Descnt = (value == System.DBNull.Value) ? (short)0 : short.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.TxIVA: m_TxIVA = (value == System.DBNull.Value) ? (short)0 : short.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.Obs: m_Obs = (value == System.DBNull.Value) ? null : (string)value; 
                        break;
                    case Lan.Column.Number.MovStock: m_MovStock = (value == System.DBNull.Value) ? (byte)0 : byte.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.QtdBonus: m_QtdBonus = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString()); 
                        break;
                    // bool.Parse accepts only the texts True or False, ignoring letter case, so
                    // the stored value must convert to one of them. Otherwise it throws.
                    case Lan.Column.Number.Pendente: m_Pendente = (value == System.DBNull.Value) ? false : bool.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.MotRegF: m_MotRegF = (value == System.DBNull.Value) ? (short)0 : short.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.QtdReg: m_QtdReg = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.QtdAReg: m_QtdAReg = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.TransfDe: m_TransfDe = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString());
                        break;
                    case Lan.Column.Number.NrLan: m_NrLan = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case Lan.Column.Number.QtdBReg: m_QtdBReg = (value == System.DBNull.Value) ? 0 : double.Parse(value.ToString());
                        break;
                }
            }
            return FieldCount;
        }

        #endregion

        #region IRecord Members

        public override int FieldCount 
        {
            // Matches the 19 positions 0–18 filled by GetValues.
            get{ return 19; }
            protected set{} 
        }
        public override string TableName 
        {
            get { return "TBL_DocLan"; }
            protected set{}
        }


        public override object[] GetValues()
        {
            // Pendente sits at 12, between QtdBonus and MotRegF. This order must match the column
            // enum that SetValues reads.
            object[] rec = new object[FieldCount];

            rec[0] = m_AI_Lan;
            rec[1] = m_AI_Doc;
            rec[2] = m_AI_Art;
            rec[3] = m_Qtd;
            rec[4] = m_QtdA;
            rec[5] = m_UniB;
            rec[6] = m_UniL;
            rec[7] = m_Descnt;
            rec[8] = m_TxIVA;
            rec[9] = m_Obs;
            rec[10] = m_MovStock;
            rec[11] = m_QtdBonus;
            rec[12] = m_Pendente;
            rec[13] = m_MotRegF;
            rec[14] = m_QtdReg;
            rec[15] = m_QtdAReg;
            rec[16] = m_TransfDe;
            rec[17] = m_NrLan;
            rec[18] = m_QtdBReg;

            return rec;
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            // Clone goes through the copy constructor, so it carries everything Copy does,
            // including the in-memory logistics values.
            return new LanRec( this );
        }

        #endregion

        #region IComparable Members

        public override int CompareTo(object obj)
        {
            // Returns 0 for every argument, so no ordering between lines exists.
            return 0;
        }

        #endregion

        #region IEquatable Members

        public override bool Equals(ITableRecord other)
        {
            LanRec rec = other as LanRec;
            System.Diagnostics.Trace.Assert(rec != null, "LanRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Doubles are compared with exact ==, so values that differ only by rounding are
            // unequal. CodUniLogistica and QtdLogistica take no part in the comparison.
            bool b = m_AI_Lan == rec.AI_Lan &&
            m_AI_Doc == rec.AI_Doc &&
            m_AI_Art == rec.AI_Art &&
            m_Qtd == rec.Qtd &&
            m_QtdA == rec.QtdA &&
            m_UniB == rec.UniB &&
            m_UniL == rec.UniL &&
            m_Descnt == rec.Descnt &&
            m_TxIVA == rec.TxIVA &&
            m_Obs == rec.Obs &&
            m_MovStock == rec.MovStock &&
            m_QtdBonus == rec.QtdBonus &&
            m_Pendente == rec.Pendente &&
            m_MotRegF == rec.MotRegF &&
            m_QtdReg == rec.QtdReg &&
            m_QtdAReg == rec.QtdAReg &&
            m_TransfDe == rec.TransfDe &&
            m_NrLan == rec.NrLan &&
            m_QtdBReg == rec.QtdBReg;
            
            return b;
        }

        #endregion
    }
}
