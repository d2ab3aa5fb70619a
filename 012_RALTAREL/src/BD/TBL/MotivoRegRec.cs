/*
 * Holds one row of the TBL_MotReg table in memory, a short MotReg value and its Design text, and
 * converts it to and from the positional object arrays used for SQL Server CE records. The
 * inherited SetValues(SqlCeUpdatableRecord) feeds SetValues(object[]), which writes the fields
 * directly, and GetValues() rebuilds the array in MotivoReg.Column.Number order. Its setters raise
 * no PropertyChanged event.
 */
using System;
using System.Diagnostics;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Implementação do registo da tabela <c>TBL_MotReg</c>.
    /// </summary>
    public class MotivoRegRec : TableRecord
    {
        private Int16 m_MotReg;
        private string m_Design;

        /// <summary>
        /// Construtor.
        /// </summary>
        public MotivoRegRec() { }

        /// <summary>
        /// Construtor do objecto que deve receber um registo do tipo <see cref="SqlCeUpdatableRecord"/>.
        /// </summary>
        public MotivoRegRec(SqlCeUpdatableRecord rec)
        {
            // Row values arrive through TableRecord.SetValues(SqlCeUpdatableRecord), which copies
            // them into an array for SetValues(object[]).
            SetValues(rec);
        }

        /// <summary>
        /// Construtor do objecto que deve receber um registo deste objecto.
        /// </summary>
        public MotivoRegRec(MotivoRegRec rec)
        {
            Copy(rec);
        }

        #region Interface IOBJDB

        public override void Copy(object another)
        {
            // another must be a MotivoRegRec; otherwise the cast gives null and the next line
            // throws NullReferenceException.
            MotivoRegRec rec = another as MotivoRegRec;
            m_MotReg = rec.MotReg;
            m_Design = rec.Design;
        }

        public override int SetValues(object[] rec)
        {
            object rd = null;

            // Only the elements present are read. A one-element array keeps the old Design, and
            // extra elements fall to the default case and are ignored.
            for (int i = 0; i < rec.Length; i++)
            {
                rd = rec[i];

                if (rd == null)
                    rd = DBNull.Value;

                switch ((MotivoReg.Column.Number)i)
                {
                    case MotivoReg.Column.Number.MotReg:
                        // Null or DBNull gives 0. Otherwise the text is parsed, so a value outside
                        // -32768..32767 throws OverflowException.
                        m_MotReg = (rd == DBNull.Value ? Int16.Parse("0") : Int16.Parse(rd.ToString()));
                        break;
                    case MotivoReg.Column.Number.Design:
                        // Assigned without the 32-character truncation that the Design setter
                        // applies.
                        m_Design = (rd == DBNull.Value ? null : (string)rd);
                        break;
                    default:
                        break;
                }
            }
            return FieldCount;
        }

        public override int FieldCount
        {
            // GetValues sizes its array with this value, so it must exceed both
            // MotivoReg.Column.Number indices written there. The protected setter discards
            // assignments.
            get { return 2; }
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_MotReg"; }
            protected set { }
        }

        #endregion Interface IOBJDB

        #region Campos

        // *** MotReg ***
        /// <summary>
        /// Tipo de registo de um motivo para um registo proveniente de um Picking/Witness.
        /// </summary>
        public Int16 MotReg
        {
            get { return m_MotReg; }
            // Plain assignment, with no change check and no PropertyChanged event.
            set { m_MotReg = value; }
        }
        // *** FIM MotReg ***



        // *** Design ***
        /// <summary>
        /// Descricao do motivo de registo.
        /// </summary>
        public String Design
        {
            get { return m_Design; }
            // Longer text is cut rather than rejected: a 40-character value keeps its first 32
            // characters, and null is stored as is.
            set { if ((value != null) && (value.Length > 32)) value = value.Substring(0, 32); m_Design = value; }
        }
        // *** FIM Design ***

        # endregion Campos

        #region Interface ITableRecord
        public override object[] GetValues()
        {
            // Slots are placed by MotivoReg.Column.Number index. AutoIncIndex stays -1 here, so
            // the inherited GetValues(SqlCeUpdatableRecord) passes both values to the row.
            object[] values = new object[FieldCount];
            // *** MotReg ***
            values[(int)MotivoReg.Column.Number.MotReg] = m_MotReg;
            // *** FIM MotReg ***

            // *** Design ***
            values[(int)MotivoReg.Column.Number.Design] = m_Design;
            // *** FIM Design ***

            return values;
        }

        #endregion Interface ITableRecord

        #region Interface ICloneable

        /// <summary>
        /// Cria uma cópia deste objecto.
        /// </summary>
        public override object Clone()
        {
            // Copies both fields through Copy; the clone has no event subscribers.
            return new MotivoRegRec(this);
        }

        #endregion Interface ICloneable

        #region Interface IComparable

        public override int CompareTo(object obj)
        {
            return 0;
        }

        #endregion Interface IComparable

        #region Interface IEquatable

        public override bool Equals(ITableRecord other)
        {
            MotivoRegRec O = other as MotivoRegRec;
            Trace.Assert(O != null, "MotivoRegRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Both fields must match. Design compares by string value, so two nulls are equal.
            bool ret = (
                (m_MotReg == O.MotReg)
                && (m_Design == O.Design)
                );
            return ret;
        }

        #endregion Interface IEquatable
    }
}
