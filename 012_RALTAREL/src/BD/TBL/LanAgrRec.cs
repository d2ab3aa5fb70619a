/*
 * Models one row of TBL_DocLanAgr, a record of nine columns linking one entry to another with
 * total, alternative, bonus and regularized quantities. Property setters pass through
 * OnPropertyChanged from TableRecord, while SetValues, GetValues and Copy move the values by the
 * positions in LanAgr.Column.Number. The regularized quantities are capped by the matching totals,
 * and the open quantities are derived from the difference between the two, so Qtd and QtdA should
 * be set before QtdReg and QtdAReg.
 */
using System;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Modelo que mapeia os atributos da tabela de relação entre lançamentos de documentos normais para lançamentos de regularizacao
    /// ou lançamentos de documentos normais para documentos de pedidos de DAV
    /// </summary>
    /// <seealso cref="TableRecord"/>
    public class LanAgrRec : TableRecord
    {
        /// <summary>
        /// Backing fields are written directly by Copy and SetValues, which skip both the change
        /// notification and the caps in the QtdReg and QtdAReg setters.
        /// </summary>
        private Int64 m_AI_Agr;
        private Int64 m_AI_Lan;
        private double m_Qtd;
        private Int64 m_QtdA;
        private short m_TpMov;
        private double m_QtdBonus;
        private double m_QtdReg;
        private Int64 m_QtdAReg;
        private double m_QtdBReg;

        public long AI_Agr
        {
            set { OnPropertyChanged<long>("AI_Agr", ref m_AI_Agr, ref value); }
            get { return m_AI_Agr; }
        }
        /// <summary>
        /// Identidade do lançamento que credita
        /// </summary>
        public long AI_Lan
        {
            set { OnPropertyChanged<long>("AI_Lan", ref m_AI_Lan, ref value); }
            get { return m_AI_Lan; }
        }
        public double Qtd
        {
            set { OnPropertyChanged<double>("Qtd", ref m_Qtd, ref value); }
            get { return m_Qtd; }
        }
        public long QtdA
        {
            set { OnPropertyChanged<long>("QtdA", ref m_QtdA, ref value); }
            get { return m_QtdA; }
        }
        public short TpMov
        {
            set { OnPropertyChanged<short>("TpMov", ref m_TpMov, ref value); }
            get { return m_TpMov; }
        }
        public double QtdBonus
        {
            set { OnPropertyChanged<double>("QtdBonus", ref m_QtdBonus, ref value); }
            get { return m_QtdBonus; }
        }
        /// <summary>
        /// Quantidade realmente regularizada
        /// </summary>
        public double QtdReg
        {
            set
            {
                // Capped at the absolute total quantity, whatever QtdReg held before this set.
                // Example: Qtd 10 and QtdReg 0, setting 12 stores 10.
                if (value > Math.Abs(m_Qtd)) value = Math.Abs(m_Qtd);
                // The cap reads m_Qtd at the moment of the set, so assigning QtdReg before Qtd
                // clamps against the old total; with Qtd still 0, any positive value is stored as
                // 0.
                OnPropertyChanged<double>("QtdReg", ref m_QtdReg, ref value); 
            }
            get { return m_QtdReg; }
        }
        /// <summary>
        /// Quantidade alternativa realmente regularizada
        /// </summary>
        public Int64 QtdAReg
        {
            set 
            {
                // Same cap for the alternative quantity, against the absolute QtdA: with QtdA -8,
                // a value of 9 stores 8, while negative values pass through unchanged.
                if (value > Math.Abs(m_QtdA)) value = Math.Abs(m_QtdA);
                OnPropertyChanged<long>("QtdAReg", ref m_QtdAReg, ref value);
            }
            get { return m_QtdAReg; }
        }
        public double QtdBReg
        {
            set { OnPropertyChanged<double>("QtdBReg", ref m_QtdBReg, ref value); }
            get { return m_QtdBReg; }
        }
        /// <summary>
        /// Open quantity is the absolute gap between total and regularized: Qtd 10 and QtdReg 4
        /// give 6, and a fully regularized line gives 0.
        /// </summary>
        public double QtdEmAberto { get { return Math.Abs(m_Qtd - m_QtdReg); } }
        /// <summary>
        /// Same derivation in whole units for the alternative quantity: QtdA 12 and QtdAReg 12 give
        /// 0.
        /// </summary>
        public Int64 QtdAEmAberto { get { return Math.Abs(m_QtdA - m_QtdAReg); } }

        /// <summary>
        /// True while any part of Qtd is still unregularized; HasQtdAEmAberto below is the
        /// equivalent test on the alternative quantity.
        /// </summary>
        public bool HasQtdEmAberto()
        {
            return (this.QtdEmAberto > 0 ? true : false);
        }

        public bool HasQtdAEmAberto()
        {
            return (this.QtdAEmAberto > 0 ? true : false);
        }
        #region constructors
        /// <summary>
        /// Constructor sem argumentos
        /// </summary>
        public LanAgrRec() {}
        /// <summary>
        /// Loads the fields from a database row through SetValues.
        /// </summary>
        public LanAgrRec(System.Data.SqlServerCe.SqlCeUpdatableRecord rec) { SetValues(rec); }
        /// <summary>
        /// Constructor com outro registo
        /// </summary>
        /// <param name="rec">Registo</param>
        public LanAgrRec(LanAgrRec rec) { Copy(rec); }
        #endregion

        #region methods
        /// <summary>
        /// Método que copia os atributos de outro registo para este
        /// </summary>
        /// <param name="another">Registo</param>
        public override void Copy(object another)
        {
            // Copies field by field into the backing fields, so the source values arrive exactly
            // as they are and no change notification is raised.
            LanAgrRec obj = another as LanAgrRec;
            m_AI_Agr = obj.AI_Agr;
            m_AI_Lan = obj.AI_Lan;
            m_Qtd = obj.Qtd;
            m_QtdA = obj.QtdA;
            m_TpMov = obj.TpMov;
            m_QtdBonus = obj.QtdBonus;
            m_QtdReg = obj.QtdReg;
            m_QtdAReg = obj.QtdAReg;
            m_QtdBReg = obj.QtdBReg;
        }
        /// <summary>
        /// Método que atribui ao registo os valores contidos em 'rec'
        /// </summary>
        /// <param name="rec">Array de valores</param>
        /// <returns>Número de campos lidos</returns>
        public override int SetValues(object[] rec)
        {
            object value = null;
            // Each index i is read as a column position of LanAgr.Column.Number; an index with no
            // matching case is ignored, and a shorter array leaves the remaining fields unchanged.
            for (int i = 0; i < rec.Length; ++i)
            {
                value = rec[i];

                // A null entry is treated like DBNull, so both null and DBNull load as zero in
                // every column.
                if (value == null) value = DBNull.Value;
                switch ((RALTAREL.BD.TBL.LanAgr.Column.Number)i)
                {
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.AI_Agr:
                        // Values are parsed from their string form, so a boxed Int64, an int or a
                        // numeric string all load, while text that is not a number makes Parse
                        // throw.
                        m_AI_Agr = (value == DBNull.Value) ? 0 : Int64.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.AI_Lan:
                        m_AI_Lan = (value == DBNull.Value) ? 0 : Int64.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.Qtd:
                        m_Qtd = (value == DBNull.Value) ? 0.0d : double.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.QtdA:
                        m_QtdA = (value == DBNull.Value) ? 0 : Int64.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.TpMov:
                        m_TpMov = (value == DBNull.Value) ? (short)0 : short.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.QtdBonus:
                        m_QtdBonus = (value == DBNull.Value) ? 0.0d : double.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.QtdReg:
                        m_QtdReg = (value == DBNull.Value) ? (double)0.0 : double.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.QtdAReg:
                        m_QtdAReg = (value == DBNull.Value) ? 0 : long.Parse(value.ToString());
                        break;
                    case RALTAREL.BD.TBL.LanAgr.Column.Number.QtdBReg:
                        m_QtdBReg = (value == DBNull.Value) ? 0.0d : double.Parse(value.ToString());
                        break;
                }
            }
            // The fixed count of nine is returned whatever the length of rec.
            return FieldCount;
        }
        public override int FieldCount
        {
            get { return 9; }
            // Assignments are discarded, so the count always stays nine.
            protected set { }
        }
        public override string TableName
        {
            get { return "TBL_DocLanAgr"; }
            protected set { }
        }
        /// <summary>
        /// Método que retorna uma lista de valores que alimentam os capmos do 
        /// registo da base de dados a partir do modelo.
        /// </summary>
        /// <returns>Lista de valores</returns>
        public override object[] GetValues()
        {
            // Each value is placed at its column position, the same positions SetValues reads.
            object[] rec = new object[this.FieldCount];

            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.AI_Agr] = this.AI_Agr;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.AI_Lan] = this.AI_Lan;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.Qtd] = this.Qtd;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.QtdA] = this.QtdA;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.TpMov] = this.TpMov;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.QtdBonus] = this.QtdBonus;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.QtdReg] = this.QtdReg;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.QtdAReg] = this.QtdAReg;
            rec[(int)RALTAREL.BD.TBL.LanAgr.Column.Number.QtdBReg] = this.QtdBReg;
            return rec;
        }
        public override object Clone()
        {
            // Cloning goes through the copy constructor and therefore through Copy.
            return new LanAgrRec(this);
        }
        public override int CompareTo(object obj)
        {
            return 0;
        }
        public override bool Equals(ITableRecord other)
        {
            LanAgrRec another = other as LanAgrRec;

            System.Diagnostics.Trace.Assert(another != null, "ArtRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            bool equals;
            // Every one of the nine fields must match, with exact equality on the double
            // quantities, so values that differ only by rounding compare unequal.
            equals = (this.AI_Agr == another.AI_Agr) &&
                     (this.AI_Lan == another.AI_Lan) &&
                     (this.Qtd == another.Qtd) &&
                     (this.QtdA == another.QtdA) &&
                     (this.TpMov == another.TpMov) &&
                     (this.QtdBonus == another.QtdBonus) &&
                     (this.QtdReg == another.QtdReg) &&
                     (this.QtdAReg == another.QtdAReg) &&
                     (this.QtdBReg == another.QtdBReg);
                return equals;
        }
        #endregion
    }
}
