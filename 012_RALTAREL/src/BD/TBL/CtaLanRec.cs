/*
 * Holds one row of the TBL_CtaLan table in fifteen typed fields and converts it to and from object
 * arrays indexed by CtaLan.Column.Number. SetValues fills the fields from a row array, turning
 * null or DBNull into 0 or null, while GetValues builds an array of FieldCount slots in the same
 * column order. Copy, the copy constructor and Clone duplicate all fields, and Equals compares
 * every field one by one. The Ref and Obs setters cap text length, but SetValues and Copy write
 * those fields directly.
 */
using System;
using System.Data.SqlServerCe;

using RALTAREL;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Record da tabela de movimentos de conta corrente.
    /// </summary>
    public class CtaLanRec : TableRecord
    {
        #region FIELD

        /// <summary>
        /// Primary id of the movement row; there is no public setter, so it is filled only by
        /// SetValues or Copy and stays 0 on a record built with the empty constructor.
        /// </summary>
        private long m_AI_Lan;
        private long m_AI_Terc;
        private long m_DtLct;
        private long m_DtLimite;
        private long m_TpDocPoc;        
        private long m_NrDoc;
        private double m_SaldoDoc;
        private short m_DocSaldado;
        private long m_AI_Reg;
        private double m_ValLct;
        private string m_Ref;
        private string m_Obs;
        private double m_ValLctReg;
        private short m_DocEnviado;
        private short m_Flags;

        #endregion
        #region PROPERTY

        /// <summary>
        /// ID.
        /// </summary>
        public long AI_Lan
        {
            get { return m_AI_Lan; }
        }

        /// <summary>
        /// Id da Entidade.
        /// </summary>
        public long AI_Terc
        {
            get { return m_AI_Terc; }
            set { m_AI_Terc = value; }
        }
        /// <summary>
        /// Data do movimento.
        /// </summary>
        public long DtLct
        {
            get { return m_DtLct; }
            set { m_DtLct = value; } 
        }

        /// <summary>
        /// Data limite de pagamemto.
        /// </summary>
        public long DtLimite
        {
            get { return m_DtLimite; }
            set { m_DtLimite = value; }
        }

        /// <summary>
        /// Código do tipo de documento. 
        /// </summary>
        public long TpDocPoc
        {
            get { return m_TpDocPoc; }
            set { m_TpDocPoc = value; }
        }

        /// <summary>
        /// Número do documento
        /// </summary>
        public long NrDoc
        {
            get { return m_NrDoc; }
            set { m_NrDoc = value; }
        }

        /// <summary>
        /// Saldo do documento
        /// </summary>
        public Double SaldoDoc
        {
            get { return m_SaldoDoc; }
            set { m_SaldoDoc = value; }
        }

        /// <summary>
        /// Documento saldado
        /// </summary>
        public short DocSaldado
        {
            get { return m_DocSaldado; }
            set { m_DocSaldado = value; }
        }

        /// <summary>
        /// ID do Regime de iva.
        /// </summary>
        public long AI_Reg
        {
            get { return m_AI_Reg; }
            set { m_AI_Reg = value; }
        }

        /// <summary>
        /// Valor do movimento.
        /// </summary>
        public double ValLct
        {
            get { return m_ValLct; }
            set { m_ValLct = value; }
        }

        /// <summary>
        /// Referência
        /// </summary>
        public string Ref
        {
            get { return m_Ref; }
            set
            {
                // Values longer than 16 characters are cut to their first 16, so
                // "ABCDEFGHIJKLMNOPQR" is stored as "ABCDEFGHIJKLMNOP"; null passes through
                // unchanged.
                if ((value != null) && (value.Length > 16))
                {
                    value = value.Substring(0, 16);
                }
                m_Ref = value;
            }
        }

        /// <summary>
        /// Observações.
        /// </summary>
        public string Obs
        {
            get { return m_Obs; }
            set
            {
                // Same rule as Ref with a 20-character limit: a 25-character note keeps characters
                // 0 to 19, and null is stored as null.
                if ((value != null) && (value.Length > 20))
                {
                    value = value.Substring(0, 20);
                }
                m_Obs = value;
            }
        }

        /// <summary>
        /// Valor do movimento registado.
        /// </summary>
        public double ValLctReg
        {
            get { return m_ValLctReg; }
            set { m_ValLctReg = value; }
        }

        /// <summary>
        /// Indica se o documento já foi enviado.
        /// </summary>
        public short DocEnviado
        {
            get { return m_DocEnviado; }
            set { m_DocEnviado = value; }
        }
        /// <summary>
        /// Flags.
        /// </summary>
        public short Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }
        #endregion
        #region CONSTRUCTOR
        /// <summary>
        /// Construtor vazio. Os valores são inicializados de acordo com o propósito de cada campo.
        /// </summary>
        public CtaLanRec()
        {
            // Every constructor sets m_AutoIncIndex to 0 before filling any field; the empty
            // constructor leaves all data fields at their defaults, 0 for numbers and null for
            // text.
            m_AutoIncIndex = 0;
        }

        /// <summary>
        /// Construtor a partir de um SqlCeUpDateableRecord.
        /// </summary>
        public CtaLanRec(SqlCeUpdatableRecord rec)
        {
            m_AutoIncIndex = 0;
            // Fills the fields from the given database row through SetValues.
            SetValues(rec);
        }

        /// <summary>
        /// Construtor a partir de um record.
        /// </summary>
        public CtaLanRec(CtaLanRec rec)
        {
            m_AutoIncIndex = 0;
            // Delegates to Copy, so the new record holds the same fifteen values as rec; the
            // strings are shared references to the same immutable string objects.
            Copy(rec);
        }
        #endregion

        #region COPY

        /// <summary>
        /// Copia o registo.
        /// </summary>
        /// <param name="another">Objecto a copiar.</param>
        public override void Copy(object another)
        {
            // The cast uses as, so the argument must be a CtaLanRec; every field, including the
            // read-only AI_Lan, is copied straight into the backing fields, bypassing the Ref and
            // Obs length limits.
            CtaLanRec rec = another as CtaLanRec;

            m_AI_Lan = rec.AI_Lan;
            m_AI_Terc = rec.AI_Terc;
            m_DtLct = rec.DtLct;
            m_DtLimite = rec.DtLimite;
            m_TpDocPoc = rec.TpDocPoc;
            m_NrDoc = rec.NrDoc;
            m_SaldoDoc = rec.SaldoDoc;
            m_DocSaldado = rec.DocSaldado;
            m_AI_Reg = rec.AI_Reg;
            m_ValLct = rec.ValLct;
            m_Ref = rec.Ref;
            m_Obs = rec.Obs;
            m_ValLctReg = rec.ValLctReg;
            m_DocEnviado = rec.DocEnviado;
            m_Flags = rec.Flags;
           
        }
        #endregion
        #region SETVALUES
        /// <summary>
        /// Define os campos a partir de um array de objectos..
        /// </summary>
        /// <param name="rec"></param>
        /// <returns>Retorna o número de campos.</returns>
        public override int SetValues(object[] rec)
        {

            object val = null;
            // Walks only as many entries as the array holds: a shorter array leaves the remaining
            // fields as they were, and indices that match no case fall into default and are
            // ignored.
            for (int i = 0; i < rec.Length; ++i)
            {
                val = rec[i];
                // Null is treated like DBNull so both map to the same default below.
                if (val == null)
                {
                    val = DBNull.Value;
                }
                // The array position is cast to CtaLan.Column.Number, so the caller's array must
                // follow that enum's column order, the same order GetValues writes.
                switch ((CtaLan.Column.Number)i)
                {
                    case CtaLan.Column.Number.AI_Lan:
                        // Numbers are parsed from the value's ToString text, so a boxed long 42 or
                        // the string "42" both give 42, and DBNull gives 0; text that is not an
                        // integer makes Int64.Parse throw FormatException.
                        m_AI_Lan = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.AI_Terc:
                        m_AI_Terc = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.DtLct:
                        m_DtLct = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.DtLimite:
                        m_DtLimite = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.TpDocPoc:
                        m_TpDocPoc =( val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.NrDoc:
                        m_NrDoc = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.SaldoDoc:
                        // Both ToString and Double.Parse use the current culture here, so a boxed
                        // double is read back through the same decimal separator it was written
                        // with.
                        m_SaldoDoc = (val == DBNull.Value) ? 0 : Double.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.DocSaldado:
                        m_DocSaldado = (val == DBNull.Value) ? (short)0 : Int16.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.AI_Reg:
                        m_AI_Reg = (val == DBNull.Value) ? 0 : Int64.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.ValLct:
                        m_ValLct = (val == DBNull.Value) ? 0 : Double.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.Ref:
                        // Text columns are cast, not parsed, so a non-string value makes the cast
                        // throw InvalidCastException; DBNull gives null.
                        m_Ref = (val == DBNull.Value) ? null : (string)val;
                        break;
                    case CtaLan.Column.Number.Obs:
                        m_Obs = (val == DBNull.Value) ? null : (string)val;
                        break;
                    case CtaLan.Column.Number.ValLctReg:
                        m_ValLctReg = (val == DBNull.Value) ? 0 : Double.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.DocEnviado:
                        m_DocEnviado = (val == DBNull.Value) ? (short)0 : Int16.Parse(val.ToString());
                        break;
                    case CtaLan.Column.Number.Flags:
                        m_Flags = (val == DBNull.Value) ? (short)0 : Int16.Parse(val.ToString());
                        break;
                    default:
                        break;
                }
            }
            // Reports the fixed column count of 15, not the number of entries actually read.
            return FieldCount;
        }
        #endregion
        #region FIELDCOUNT
        /// <summary>
        /// Retorna o número de colunas do registo.
        /// </summary>
        public override int FieldCount
        {
            get
            {
                // Must match the fifteen backing fields and the CtaLan.Column.Number positions,
                // since GetValues sizes its array with it; the protected setter ignores any value.
                return 15;
            }
            protected set
            {
            }
        }
        #endregion
        #region TABLENAME

        /// <summary>
        /// Retorna o nome da tabela que o registo representa.
        /// </summary>
        public override string TableName
        {
            get
            {
                return "TBL_CtaLan";
            }
            protected set
            {
            }
        }
        #endregion
        #region GETVALUES()

        public override object[] GetValues()
        {
            // Each slot is placed by its column enum value, so the array order matches what
            // SetValues reads back; null strings stay null here rather than becoming DBNull.
            object[] objs = new object[FieldCount];

            objs[(int)CtaLan.Column.Number.AI_Lan] = m_AI_Lan;
            objs[(int)CtaLan.Column.Number.AI_Terc] = m_AI_Terc;
            objs[(int)CtaLan.Column.Number.DtLct] = m_DtLct;
            objs[(int)CtaLan.Column.Number.DtLimite] = m_DtLimite;
            objs[(int)CtaLan.Column.Number.TpDocPoc] = m_TpDocPoc;
            objs[(int)CtaLan.Column.Number.NrDoc] = m_NrDoc;
            objs[(int)CtaLan.Column.Number.SaldoDoc] = m_SaldoDoc;
            objs[(int)CtaLan.Column.Number.DocSaldado] = m_DocSaldado;
            objs[(int)CtaLan.Column.Number.AI_Reg] = m_AI_Reg;
            objs[(int)CtaLan.Column.Number.ValLct] = m_ValLct;
            objs[(int)CtaLan.Column.Number.Ref] = m_Ref;
            objs[(int)CtaLan.Column.Number.Obs] = m_Obs;
            objs[(int)CtaLan.Column.Number.ValLctReg] = m_ValLctReg;
            objs[(int)CtaLan.Column.Number.DocEnviado] = m_DocEnviado;
            objs[(int)CtaLan.Column.Number.Flags] = m_Flags;

            return objs;
        }
        #endregion
        #region CLONE

        /// <summary>
        /// Clona o registo.
        /// </summary>
        /// <returns>Retorna uma cópia do módulo corrente.</returns>
        public override object Clone()
        {
            // Goes through the copy constructor, giving a separate record whose later changes do
            // not affect this one.
            return new CtaLanRec(this);
        }
        #endregion
        #region CompareTo
        /// <summary>
        /// Comparar.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return 0;
        }
        #endregion
        #region EQUALS

        /// <summary>
        /// Compara os registos.
        /// </summary>
        /// <param name="other">Registo a comparar.</param>
        /// <returns>true se forem idênticos, caso contrário false.</returns>
        public override bool Equals(ITableRecord other)
        {
            CtaLanRec another = other as CtaLanRec;
            // Trace.Assert reports a failure when other is not a CtaLanRec.
            Trace.Assert(another != null, "CtaLanRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Strings compare by content with ==, and doubles compare exactly, so 0.1 + 0.2 does
            // not equal a stored 0.3; two records are equal only when all fifteen values match.
            return (m_AI_Lan == another.AI_Lan)
                && (m_AI_Terc == another.AI_Terc)
                && (m_DtLct == another.DtLct)
                && (m_DtLimite == another.DtLimite)
                && (m_TpDocPoc == another.TpDocPoc)
                && (m_NrDoc == another.NrDoc)
                && (m_SaldoDoc == another.SaldoDoc)
                && (m_DocSaldado == another.DocSaldado)
                && (m_AI_Reg == another.AI_Reg)
                && (m_ValLct == another.ValLct)
                && (m_Ref == another.Ref)
                && (m_Obs == another.Obs)
                && (m_ValLctReg == another.ValLctReg)
                && (m_DocEnviado == another.DocEnviado)
                && (m_Flags == another.Flags);
        }
        #endregion
    }
}
