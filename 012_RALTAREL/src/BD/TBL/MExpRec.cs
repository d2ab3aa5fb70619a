using System;
using System.Data.SqlServerCe;
using RALTAREL;
using System.Diagnostics;
using RALTAREL.BD.TBL;
namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Record da tabela de meses de expedição
    /// </summary>
    public class MExpRec : TableRecord
    {

        /// <summary>
        /// These fields are exposed by GetValues in the order MExp, Design, which must match
        /// MExp.Column.Number.
        /// </summary>
        private short m_MExp;
        private string m_Design;      

        /// <summary>
        /// Mes de expedição
        /// </summary>
        public short MExp
        {
            get { return m_MExp; }
            set { m_MExp = value; }
        }
        /// <summary>
        /// Design do mes de expedição
        /// </summary>
        public string Design
        {
            get { return m_Design; }
            set
            {
                // Longer names are cut to 32 characters, so "A" repeated 40 times is stored as 32
                // of them. Null is kept as null.
                if ((value != null) && (value.Length > 32))
                {
                    value = value.Substring(0, 32);
                }
                m_Design = value;
            }
        }

        #region CONSTRUCTOR
        /// <summary>
        /// Construtor vazio. Os valores são inicializados de acordo com o propósito de cada campo.
        /// </summary>
        public MExpRec() {}

        /// <summary>
        /// Construtor a partir de um SqlCeUpDateableRecord.
        /// </summary>
        public MExpRec(SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }

        /// <summary>
        /// Construtor a partir de um record.
        /// </summary>
        public MExpRec(MExpRec rec)
        {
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
            // The argument must be an MExpRec. Any other type gives null here and then fails on
            // the next line.
            MExpRec rec = another as MExpRec;

            m_MExp = rec.MExp;
            // The field is copied directly. Because the source property already holds at most 32
            // characters, the limit still holds here.
            m_Design = rec.Design;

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
            // Element i maps to the MExp.Column.Number with value i. Elements beyond the known
            // columns are ignored.
            for (int i = 0; i < rec.Length; ++i)
            {
                val = rec[i];
                // A null element is treated the same as a database NULL.
                if (val == null)
                {
                    val = DBNull.Value;
                }
                switch ((RALTAREL.BD.TBL.MExp.Column.Number)i)
                {
                    case RALTAREL.BD.TBL.MExp.Column.Number.MExp:
                        // NULL becomes 0. Other values are parsed from their text using the
                        // current culture.
                        m_MExp = (val == System.DBNull.Value) ? (short)0 : Int16.Parse(val.ToString());
                        break;
                    case RALTAREL.BD.TBL.MExp.Column.Number.Design:
                        // Assigned to the field, not the property, so a value read here is not cut
                        // to 32 characters.
                        m_Design = (val == System.DBNull.Value) ? null : (string)val;
                        break; 
                    default:
                        break;
                }
            }
            // Returns FieldCount even when rec held fewer or more elements.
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
                // Must match the length of the array built by GetValues and the number of mapped
                // columns.
                return 2;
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
                return "TBL_MExp";
            }
            protected set
            {
            }
        }
        #endregion
        #region GETVALUES()

        /// <summary>
        /// The array position is the column index: 0 is MExp and 1 is Design.
        /// </summary>
        public override object[] GetValues()
        {
            object[] objs = new object[FieldCount];

            objs[0] = m_MExp;
            objs[1] = m_Design;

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
            return new MExpRec(this);
        }
        #endregion
        #region CompareTo
        /// <summary>
        /// Every pair of records compares as equal, so sorting keeps no meaningful order.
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
            MExpRec another = other as MExpRec;
            // The assert only reports the problem. If execution continues, a record of another
            // type throws a NullReferenceException below.
            Trace.Assert(another != null, "MExpRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            return (m_MExp == another.MExp)
                && (m_Design == another.Design);
        }
        #endregion
    }
}
