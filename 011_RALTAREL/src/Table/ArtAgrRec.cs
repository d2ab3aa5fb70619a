/*
 * Holds one row of the serial/lot/expiry table as typed fields that mirror the base class's
 * m_values array. Index i of the array matches ArtAgr.Columns.Number i. Raw values go into the
 * fields through CopyFromArrayToField, which runs SetFieldValue for each index.
 * CopyFromFieldToArray goes the other way. Each property setter writes both the field and its
 * array slot, so the two stay aligned without a full copy.
 */
using System;

namespace RALTAREL.Table {
    /// <summary>
    /// Record of TBL_StkAgr (serial numbers, lots and expiry dates of an article), in the order of
    /// ArtAgr.Columns.Number.
    /// </summary>
    public class ArtAgrRec : Record {
        private long m_AI_Agr;
        private long m_AI_Art;
        private string m_NrSerie;
        private string m_Lote;
        private long m_DtVal;
        private double m_Qtd;

        public ArtAgrRec(IColumnColletion columns)
            : base(columns) {
        }

        public ArtAgrRec(IRecord rec)
            : base(rec) {
        }

        /// <summary>
        /// The slot order 0 to 5 must match ArtAgr.Columns.Number, because SetFieldValue casts the
        /// same index to that enum.
        /// </summary>
        protected override void CopyFromFieldToArray() {
            m_values[0] = m_AI_Agr;
            m_values[1] = m_AI_Art;
            m_values[2] = m_NrSerie;
            m_values[3] = m_Lote;
            m_values[4] = m_DtVal;
            m_values[5] = m_Qtd;
        }

        protected override void CopyFromArrayToField() {
            for (int i = 0; i < m_values.Length; ++i)
                SetFieldValue(i, m_values[i]);
        }

        protected override void SetFieldValue(int i, object obj) {
            // Null is treated like DBNull, so both give the column's empty value: 0 for the
            // numbers and null for the two strings.
            if (obj == null)
                obj = System.DBNull.Value;
            bool n = obj == System.DBNull.Value;
            // An index past Qtd matches no case and is ignored.
            switch ((ArtAgr.Columns.Number)i) {
                // Integers are parsed from their text form, so any boxed integer type is accepted;
                // for example, a boxed int 7 becomes "7" and then 7L. Text that is not an integer
                // throws FormatException.
                case ArtAgr.Columns.Number.AI_Agr: m_AI_Agr = n ? 0 : long.Parse(obj.ToString()); break;
                case ArtAgr.Columns.Number.AI_Art: m_AI_Art = n ? 0 : long.Parse(obj.ToString()); break;
                case ArtAgr.Columns.Number.NrSerie: m_NrSerie = n ? null : (string)obj; break;
                case ArtAgr.Columns.Number.Lote: m_Lote = n ? null : (string)obj; break;
                case ArtAgr.Columns.Number.DtVal: m_DtVal = n ? 0 : long.Parse(obj.ToString()); break;
                case ArtAgr.Columns.Number.Qtd: m_Qtd = n ? 0 : Convert.ToDouble(obj); break;
            }
        }

        /// <summary>
        /// The copy is built through the IRecord constructor, starting from this record.
        /// </summary>
        public override object Clone() {
            return new ArtAgrRec(this);
        }

        public long AI_Agr { get { return m_AI_Agr; } set { m_AI_Agr = value; m_values[0] = value; } }
        public long AI_Art { get { return m_AI_Art; } set { m_AI_Art = value; m_values[1] = value; } }
        public string NrSerie { get { return m_NrSerie; } set { m_NrSerie = value; m_values[2] = value; } }
        public string Lote { get { return m_Lote; } set { m_Lote = value; m_values[3] = value; } }
        public long DtVal { get { return m_DtVal; } set { m_DtVal = value; m_values[4] = value; } }
        public double Qtd { get { return m_Qtd; } set { m_Qtd = value; m_values[5] = value; } }
    }
}
